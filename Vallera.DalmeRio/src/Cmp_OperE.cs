/*
 * Emits a two-operand instruction: a destination tag named by token 2, followed by a second
 * operand from token 4. The destination must not be a PLC tag (error L05001). The second operand
 * may be a non-PLC tag (error L05005 otherwise), an integer or a float. Each operand carries a
 * type code ahead of its data, and tag names are resolved through the TagInfo table of the shared
 * MacroManager dataset.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpOperE 的摘要描述。
	/// </summary>
	public class Cmp_OperE:Cmp_Base
	{
		public Cmp_OperE(int fncode):base(fncode)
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
			// An unknown tag name returns false with no error entry; only PLC tags produce an
			// error here.
			if(dr.Length==0)return false;
			if((bool)dr[0]["PLCTag"])
			{
				errlist.Add(new MacroErrorMsg(line[2].LineNo, line[2].Position,"L05001"));
				return false;
			}

			//目的Tag
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
			this.WriteTag(bw, dr[0]);

			//比較值
			//Tag
			if(line[4].Type == TokenType.isTag)
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[4].TokenString+"'");
				if(dr.Length==0)return false;
				if((bool)dr[0]["PLCTag"])
				{
					errlist.Add(new MacroErrorMsg(line[4].LineNo, line[4].Position,"L05005"));
					return false;
				}
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
				this.WriteTag(bw, dr[0]);
			}
				//數值
			else if(line[4].Type == TokenType.isValue)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
				long lv = Convert.ToInt64(line[4].TokenString);
				this.WriteValue(bw, lv);
			}
			else if(line[4].Type == TokenType.isFloat)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);//參數型態
				double fv = Convert.ToDouble(line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				this.WriteValue(bw, fv);
			}	
			return true;
		}
	}
}
