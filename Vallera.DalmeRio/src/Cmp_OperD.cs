/*
 * Emits a two-operand instruction whose operands are both tags: the destination named by token 2
 * and the source named by token 4. Each is looked up in TagInfo, written with the tag type code,
 * and refused if it is a PLC tag (L05001 for the destination, L05005 for the source).
 */
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpOperD 的摘要描述。
	/// </summary>
	public class Cmp_OperD:Cmp_Base
	{
		public Cmp_OperD(int fncode):base(fncode)
		{
		}
		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 2;
			bw.Write(lc);
			MacroManager mm = MacroManager.GetMacroManager;

			DataRow[] dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString+"'");
			if(dr.Length == 0)return false;
			if((bool)dr[0]["PLCTag"])
			{
				errlist.Add(new MacroErrorMsg(line[2].LineNo, line[2].Position,"L05001"));
				return false;
			}

			//目的Tag
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
			this.WriteTag(bw, dr[0]);

			//比較值
			dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[4].TokenString+"'");

			// A source name with no TagInfo row returns false without an error entry.
			if(dr.Length==0)return false;
			if((bool)dr[0]["PLCTag"])
			{
				errlist.Add(new MacroErrorMsg(line[4].LineNo, line[4].Position,"L05005"));
				return false;
			}
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
			this.WriteTag(bw, dr[0]);

			return true;
		}
	}
}
