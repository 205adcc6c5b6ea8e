/*
 * Emits a FOR instruction with two operands: the loop's comparison value from token 1, followed by
 * the instruction address in EndAddress. The comparison value may be a non-PLC tag, an integer or
 * a float. EndAddress is written as it stands, so the caller sets it before CompileLine; until
 * then it holds uint.MaxValue.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpFOR 的摘要描述。
	/// </summary>
	public class Cmp_FOR:Cmp_Base
	{
		private uint fEndAddress;
		public Cmp_FOR(int fncode):base(fncode)
		{
			this.fEndAddress = uint.MaxValue;
		}
		public uint EndAddress
		{
			get{return this.fEndAddress;}
			set{this.fEndAddress = value;}
		}

		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 2;
			bw.Write(lc);
			MacroManager mm = MacroManager.GetMacroManager;

			DataRow[] dr;
			long lv = 0;
			//比較值
			//Tag
			if(line[1].Type == TokenType.isTag)
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[1].TokenString+"'");
				if(dr == null || dr.Length == 0)return false;
				// PLC tags cannot serve as the comparison value here; they are refused with error
				// L05001.
				if((bool)dr[0]["PLCTag"])
				{
					errlist.Add(new MacroErrorMsg(line[1].LineNo, line[1].Position,"L05001"));
					return false;
				}
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
				this.WriteTag(bw, dr[0]);
			}
				//數值
			else if(line[1].Type == TokenType.isValue)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
				// Convert.ToInt64 throws FormatException or OverflowException for text that is not
				// a 64-bit integer, rather than returning false.
				lv = Convert.ToInt64(line[1].TokenString);
				this.WriteValue(bw, lv);
			}
			else if(line[1].Type == TokenType.isFloat)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);//參數型態
				double fv = Convert.ToDouble(line[1].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				this.WriteValue(bw, fv);
			}

			//結束位置
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS);
			this.WriteAddress(bw, this.fEndAddress);
			
			return true;
		}
	}
}
