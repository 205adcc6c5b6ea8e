/*
 * Emits a two-operand instruction for the tags named by tokens 0 and 4, and both must have Type
 * TAG (error L05003 otherwise). Instead of a type code each operand is prefixed by 1 for a PLC tag
 * or 0 otherwise, then written with WriteTag, so PLC tags are accepted.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpSPOPB 的摘要描述。
	/// </summary>
	public class Cmp_SPOPB:Cmp_Base
	{
		public Cmp_SPOPB(int fncode):base(fncode)
		{
		}
		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 2;
			bw.Write(lc);
			MacroManager mm = MacroManager.GetMacroManager;

			DataRow[] dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[0].TokenString+"'");
			if(dr.Length==0)return false;
			if((int)dr[0]["Type"] != (int)SMLanguage.TAGTYPE.TAG)
			{
				errlist.Add(new MacroErrorMsg(line[0].LineNo, line[0].Position,"L05003"));
				return false;
			}
			if((bool)dr[0]["PLCTag"])bw.Write(1);
			else bw.Write(0);
			this.WriteTag(bw, dr[0]);

			// Tokens 1 to 3 are not read; the second tag comes from token 4.
			dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[4].TokenString+"'");
			if(dr==null || dr.Length==0)return false;
			if((int)dr[0]["Type"] != (int)SMLanguage.TAGTYPE.TAG)
			{
				errlist.Add(new MacroErrorMsg(line[4].LineNo, line[4].Position,"L05003"));
				return false;
			}
			if((bool)dr[0]["PLCTag"])bw.Write(1);
			else bw.Write(0);
			this.WriteTag(bw, dr[0]);

			return true;
		}
	}
}
