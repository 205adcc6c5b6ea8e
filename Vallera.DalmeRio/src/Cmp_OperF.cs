/*
 * Emits a one-operand instruction from token 2, which may be a non-PLC tag, an integer or a float;
 * each form is written as a type code followed by its data. A PLC tag is refused with error
 * L05005, and an unknown tag name returns false with no error entry.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpOperF 的摘要描述。
	/// </summary>
	public class Cmp_OperF:Cmp_Base
	{
		public Cmp_OperF(int fncode):base(fncode)
		{
		}
		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{			
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 1;
			bw.Write(lc);
			MacroManager mm = MacroManager.GetMacroManager;
			DataRow[] dr;
			long lv;
			//判斷資料型態
			//Tag
			if(line[2].Type == TokenType.isTag)
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString+"'");
				if(dr.Length==0)return false;
				if((bool)dr[0]["PLCTag"])
				{
					errlist.Add(new MacroErrorMsg(line[2].LineNo, line[2].Position,"L05005"));
					return false;
				}
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);//參數型態
				this.WriteTag(bw, dr[0]);
			}
			//數值
			else if(line[2].Type == TokenType.isValue)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
				// Convert.ToInt64 throws FormatException or OverflowException for text that is not
				// a 64-bit integer, rather than returning false.
				lv = Convert.ToInt64(line[2].TokenString);
				this.WriteValue(bw, lv);
			}
			else if(line[2].Type == TokenType.isFloat)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);//參數型態
				double fv = Convert.ToDouble(line[2].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				this.WriteValue(bw, fv);
			}
			return true;
		}
	}
}
