/*
 * Emits the binary record for a three-operand instruction: the address, the function code, an
 * operand count of 3, then each operand as a type marker followed by its data. Operands are read
 * from token positions 0, 4 and 6. The first must be a tag, while the other two may be a tag, an
 * integer or a floating-point value. A tag marked as a PLC tag is rejected with an error code.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio
{
	public class Cmp_OperB : Cmp_Base
	{
		public Cmp_OperB(int fncode) : base(fncode){	}

		public override bool CompileLine(ref uint address_count , MacroCollection line , BinaryWriter bw , System.Collections.ArrayList errlist)
		{
			// The current address is written first and then advanced, so the next record receives
			// the next address.
			bw.Write(address_count);
			address_count ++;

			bw.Write(fFunCode);

			UInt32 fMacroLen = 3;
			bw.Write(fMacroLen);

			MacroManager mm = MacroManager.GetMacroManager;
			System.Data.DataRow[] dr;
			
			long longValue=0;

			//第一個變數
			dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='" + line[0].TokenString.Replace("'", "''") + "'");
			// Doubling quotes keeps a name containing ' valid inside the DataTable filter. A name
			// with no TagInfo row makes the method return false without adding any error message.
			if(dr.Length == 0){ return false; }

			//兩個變數都不能是PLC Tag
			if((bool)dr[0]["PLCTag"])
			{
				errlist.Add( new MacroErrorMsg(line[0].LineNo , line[0].Position , "L05001")); 
				return false;
			}
			
			// Every operand is written as an int type marker, followed by WriteTag or WriteValue.
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);
			WriteTag(bw , dr[0]);


			double floatValue;
			//第二個變數
			if(line[4].Type == TokenType.isTag) //判斷是否為 Tag
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='" + line[4].TokenString.Replace("'", "''") + "'");
				if(dr.Length == 0){ return false; }

				//兩個變數都不能是PLC Tag
				if((bool)dr[0]["PLCTag"]) 
				{
					errlist.Add( new MacroErrorMsg(line[4].LineNo , line[4].Position , "L05005")); 
					return false;
				}
				
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);
				WriteTag(bw , dr[0]);
			}
			else if(line[4].Type == TokenType.isValue) //判斷是否為 Value
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);
				// Convert.ToInt64 throws when the token is not an integer or does not fit in 64
				// bits.
				longValue = Convert.ToInt64(line[4].TokenString);
				WriteValue(bw,longValue);
			}
			else if(line[4].Type == TokenType.isFloat) //判斷是否為 Float
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);
				// The invariant culture makes "1.5" parse with a dot as the decimal separator,
				// whatever the machine's locale.
				floatValue = Convert.ToDouble(line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture);				
				WriteValue(bw,floatValue);
			}

			//第三個變數
			if(line[6].Type == TokenType.isTag) //判斷是否為 Tag
			{
				dr = mm.SMDataSet.Tables["TagInfo"].Select("Name='" + line[6].TokenString.Replace("'", "''") + "'");
				if(dr.Length == 0){ return false; }

				//兩個變數都不能是PLC Tag
				if((bool)dr[0]["PLCTag"]) 
				{
					// Each operand position has its own PLC-tag error code, so the message can
					// point to the offending operand.
					errlist.Add( new MacroErrorMsg(line[6].LineNo , line[6].Position , "L05009")); 
					return false;
				}
				
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_TAG);
				WriteTag(bw , dr[0]);
			}
			else if(line[6].Type == TokenType.isValue) //判斷是否為 Value
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE);
				longValue = Convert.ToInt64(line[6].TokenString);
				WriteValue(bw,longValue);
			}
			else if(line[6].Type == TokenType.isFloat) //判斷是否為 Float
			{
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING);
				floatValue = Convert.ToDouble(line[6].TokenString, System.Globalization.CultureInfo.InvariantCulture);				
				WriteValue(bw,floatValue);
			}

			return true;
		}
	}
}
