/*
 * Emits a one-operand instruction for the tag named by token 0, which must have Type TAG (error
 * L05003 otherwise). Instead of a type code the operand is prefixed by 1 for a PLC tag and 0
 * otherwise, so PLC tags are accepted here.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpSPOPA 的摘要描述。
	/// </summary>
	public class Cmp_SPOPA:Cmp_Base
	{
		public Cmp_SPOPA(int fncode):base(fncode)
		{
		}
		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 1;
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

			return true;
		}
	}
}
