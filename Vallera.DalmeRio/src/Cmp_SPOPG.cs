using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Vallera.DalmeRio
{
	//HIDEWINDOW <address> /*function code*/ <length> /*length*/ <type A>{ID Type ArrayLength}/*window_name*/ <pad>
	//SHOWWINDOW <window> /*function code*/ <length> /*length*/ <type A>{ID Type ArrayLength}/*window_name*/ <pad>
	//SHOWSCREEN <screen> /*function code*/ <length> /*length*/ <type A>{ID Type ArrayLength}/*screen_name*/ <pad>


	public class Cmp_SPOPG : Cmp_Base
	{
		public Cmp_SPOPG(int fncode ):base(fncode)
		{
		}

		/// <summary>
		/// Two operands: target from line[2], then the bit state from line[4], which must be 0 or
		/// 1.
		/// </summary>
		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			// Operand count is written before the operands are checked, so a failure leaves a
			// part-written record.
			uint len = 2; 
			bw.Write(len); // length

			MacroManager smManager = MacroManager.GetMacroManager;
			DataRow [] foundrows;
			int vtype;
			long vint = 0;
			double vfloat;
                             
			//***** tagname or const numeric

			if (line[2].Type == TokenType.isTag)
			{ // TagName
				foundrows = smManager.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString.Replace("'", "''")+"'");
				
				if (foundrows.Length==0) 
					return false;
                                   
				if ((bool)foundrows[0]["PLCTag"]) 
				{
					errlist.Add(new MacroErrorMsg(line[2].LineNo,line[2].Position,"L05005")); 
					return false;
				}

				vtype = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG;
				bw.Write(vtype); // write type of address

				WriteTag(bw, foundrows[0]);
			}
			else 
				if (line[2].Type == TokenType.isValue) 
			{ // const numeric
				vtype = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE;
				bw.Write(vtype); // write type of address
				vint = Convert.ToInt64(line[2].TokenString);
				WriteValue(bw, vint);
			}
			else 
				if (line[2].Type == TokenType.isFloat) 
			{ // const float numeric
				vtype = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING;
				bw.Write(vtype); // write type of address
				vfloat = Convert.ToDouble(line[2].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				WriteValue(bw, vfloat);
			}
                        
			//***** Bit On/1 or Off/0

			if (line[4].Type == TokenType.isValue) 
			{ // const numeric
				vtype = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE;
				bw.Write(vtype); // write type of address
				vint = Convert.ToInt64(line[4].TokenString);
				// The isFloat test can never be true inside the isValue branch; only the 0–1 range
				// check rejects values.
				if ((vint < 0) || (vint > 1) || (line[4].Type == TokenType.isFloat)) return false;
				WriteValue(bw, vint);
			}
			else
				return false;

			return true;
		}
	}
}
