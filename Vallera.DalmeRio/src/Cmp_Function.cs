/*
 * Emits binary records for two macro commands. Each record starts with the current address, which
 * is then advanced, then the function code and a token count. Cmp_SPOPC writes a count of 2. For
 * the tokens at line indexes 2 and 4, it then writes an int 1 or 0 taken from the TagInfo row's
 * PLCTag column, followed by WriteTag's output. Cmp_ENDIF writes a count of 0.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Cmp_SPOPC 的摘要说明。
	/// </summary>
	public class Cmp_SPOPC:Cmp_Base
	{
		public Cmp_SPOPC(int fncode):base(fncode)
		{
		}

		public override bool CompileLine(ref uint address_count,MacroCollection line , BinaryWriter bw,ArrayList errlist)
		{
			//标识符
			bw.Write( address_count );
			address_count ++;
			//功能编码
			bw.Write( fFunCode );
			uint tokenquantity = 2;
			//标签数
			bw.Write( tokenquantity );

			MacroManager mm =MacroManager.GetMacroManager;
			DataRow[] drs;

			// A name not found stops compilation. An error is added only when that token is a
			// value or float, and the bytes already written stay in the stream.
			drs=mm.SMDataSet.Tables["TagInfo"].Select("Name='"+(line[2].TokenString ?? "").Replace("'","''")+"'");
			if(drs.Length==0)
			{
				if(line[2].Type==TokenType.isValue || line[2].Type==TokenType.isFloat)
					errlist.Add(new MacroErrorMsg(line[2].LineNo,line[2].Position,"L05004"));//源标签错
				return false;
			}

			if((bool)drs[0]["PLCTag"])
			{
				bw.Write(1);
			}
			else
			{
				bw.Write(0);
			}
			WriteTag(bw,drs[0]);


			drs=mm.SMDataSet.Tables["TagInfo"].Select("Name='"+(line[4].TokenString ?? "").Replace("'","''")+"'");
			if(drs.Length==0)
			{
				if(line[4].Type==TokenType.isValue || line[4].Type==TokenType.isFloat)
					errlist.Add(new MacroErrorMsg(line[4].LineNo,line[4].Position,"L05008"));//目的标签错误
				return false;
			}

			if((bool)drs[0]["PLCTag"])
			{
				bw.Write(1);
			}
			else
			{
				bw.Write(0);
			}
			WriteTag(bw,drs[0]);
			
			return true;
		}
	}

	public class Cmp_ENDIF:Cmp_Base
	{
		uint fEndAddress;
		uint fNextAddress;
		public Cmp_ENDIF(int fncode):base(fncode)
		{
			fEndAddress = uint.MaxValue;
			fNextAddress = uint.MaxValue;
		}
		public uint EndAddress
		{
			get
			{
				return fEndAddress;
			}
			set
			{
				fEndAddress = value;
			}
		}
		
		public uint NextAddress
		{
			get
			{
				return fNextAddress;
			}
			set
			{
				fNextAddress = value;
			}
		}
		
		public override bool CompileLine(ref uint address_count,MacroCollection line , BinaryWriter bw,ArrayList errlist)
		{
			bw.Write( address_count );
			address_count ++;
			bw.Write( fFunCode );
			uint tokenquantity = 0;
			bw.Write( tokenquantity );
			
			return true;
		}
	}
}
