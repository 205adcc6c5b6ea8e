using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Vallera.DalmeRio
{
	//HIDEWINDOW <address> /*function code*/ <length> /*length*/ <type A>{ID Type ArrayLength}/*window_name*/ <pad>
	//SHOWWINDOW <window> /*function code*/ <length> /*length*/ <type A>{ID Type ArrayLength}/*window_name*/ <pad>
	//SHOWSCREEN <screen> /*function code*/ <length> /*length*/ <type A>{ID Type ArrayLength}/*screen_name*/ <pad>


	public class Cmp_SPOPH : Cmp_Base
	{
		public Cmp_SPOPH(int fncode ):base(fncode)
		{
		}

		/// <summary>
		/// Writes one operand from line[2]: a non-PLC tag (type 0), an integer (type 2) or a float
		/// (type 4).
		/// </summary>
		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			// Every record begins with its own address, then the function code and the operand
			// count.
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);
			uint len = 1; 
			bw.Write(len); // length

			MacroManager smManager = MacroManager.GetMacroManager;
			DataRow [] foundrows;
			int vtype;
			long vint = 0;
			double vfloat;
                             
			//***** tagname or const numeric

			if (line[2].Type == TokenType.isTag)
			{ // TagName
				// Single quotes are doubled so a tag name holding one cannot break the Select
				// filter.
				foundrows = smManager.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString.Replace("'", "''")+"'");
				
				// An unknown tag fails without adding an error message.
				if (foundrows.Length==0) 
					return false;
                                   
				// PLC tags are refused here and reported as L05005.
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

			// A token of any other type writes no operand yet still returns true, so the record
			// holds fewer operands than its length says.
			return true;
		}
	}
}
