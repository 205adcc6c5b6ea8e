/*
 * Compiles an assignment line into one binary instruction record: the current instruction address,
 * the function code and an operand count of 2, then the destination operand from token 0 and the
 * source operand from token 2. Tag operands are looked up by name in the TagInfo table of the
 * shared MacroManager dataset and must be scalar. Each tag is prefixed by 1 or 0 from its PLCTag
 * flag, while integer and float sources get a type code instead.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// CmpAssignA 的摘要描述。
	/// </summary>
	public class Cmp_AssignA:Cmp_Base
	{
		public Cmp_AssignA(int fncode):base(fncode)
		{
		}
		public override bool CompileLine(ref uint address_count, MacroCollection line ,BinaryWriter bw, ArrayList errlist)
		{
			// address_count is passed by reference, so each compiled record advances the caller's
			// counter by one.
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint lc = 2;
			bw.Write(lc);
			MacroManager mm = MacroManager.GetMacroManager;

			DataRow[] dr;
			long lv = 0;
			//目的Tag

			dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[0].TokenString+"'");
			if(dr.Length==0)return false;
			// Array tags, meaning any ArrayLength other than 1, are refused with error L05014.
			if((int)dr[0]["ArrayLength"] != 1)
			{
				errlist.Add(new MacroErrorMsg(line[0].LineNo, line[0].Position,"L05014"));
				return false;
			}
			if((bool)dr[0]["PLCTag"])bw.Write(1);
			else bw.Write(0);
			this.WriteTag(bw, dr[0]);

			if(line[2].Type == TokenType.isTag)
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString+"'");
				if(dr == null || dr.Length == 0)return false;
				if((int)dr[0]["ArrayLength"] != 1)
				{
					errlist.Add(new MacroErrorMsg(line[2].LineNo, line[2].Position,"L05014"));
					return false;
				}
				if((bool)dr[0]["PLCTag"])bw.Write(1);
				else bw.Write(0);
				this.WriteTag(bw, dr[0]);
			}
				//數值
			else if(line[2].Type == TokenType.isValue)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);//參數型態
				// Parsed as a 64-bit value since the result is stored as a long.
				lv = Convert.ToInt64(line[2].TokenString);
				this.WriteValue(bw, lv);
			}
			else if(line[2].Type == TokenType.isFloat)
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);//參數型態
				// InvariantCulture makes "1.5" parse the same whatever the machine's locale.
				double fv = Convert.ToDouble(line[2].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				this.WriteValue(bw, fv);
			}
			
			return true;
		}
	}
}
