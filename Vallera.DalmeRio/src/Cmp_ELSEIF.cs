/*
 * Compiles an ELSEIF statement into one record. The record holds a left operand, a right operand,
 * a comparison code and two branch targets. Operands come from tokens 2 and 4 of the line, and the
 * comparison operator comes from token 3. Each operand is either a non-PLC tag, looked up by name
 * in the shared TagInfo table, or a long or double constant. EndAddress and NextAddress default to
 * 0xffffffff and are written as given, so they must be set before compiling.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;


namespace Vallera.DalmeRio
{
	public class Cmp_ELSEIF : Cmp_Base
	{
		private uint fEndAddress;
		private uint fNextAddress;

		public Cmp_ELSEIF(int fncode):base(fncode)
		{
			fEndAddress = 0xffffffff;
			fNextAddress = 0xffffffff;

		}

		public uint EndAddress { 
			get { return fEndAddress; }
			set { fEndAddress = value; }
		}

		public uint NextAddress
		{
			get{ return fNextAddress; }
			set { fNextAddress = value; }
		}
			

		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count);address_count++;
			bw.Write(fFunCode);

			//*** destination 或 const value
			DataRow[] foundrows;
			// Five operands follow in this order: left value, right value, condition code,
			// EndAddress and NextAddress.
			uint len = 5;
			bw.Write(len); // length
			MacroManager smManager = MacroManager.GetMacroManager;
			
			
			int operandType;
			long longValue;
			double floatValue;

			// If token 2 is none of tag, integer or float, nothing is written for it and the
			// record loses an operand.
			if (line[2].Type == TokenType.isTag)
			{ // TagName 
				// Single quotes are doubled so that a tag name containing ' stays inside the
				// DataTable.Select string literal.
				foundrows = smManager.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString.Replace("'", "''")+"'");
				// An unknown tag name returns false without adding any message to errlist.
				if (foundrows.Length==0)
					return false;
				
				if ((bool)foundrows[0]["PLCTag"])
				{
					errlist.Add(new MacroErrorMsg(line[2].LineNo,line[2].Position,"L05001")); 	
					return false;
				}
				else
				{
					// For a tag, the 0 written here takes the operand-type slot and marks the tag
					// as non-PLC. The tag's ID, Type and ArrayLength follow.
					bw.Write(0); // 非PLC Tag
				}
				
				WriteTag(bw, foundrows[0]);
			}
			else 
				if (line[2].Type == TokenType.isValue) 
			{ // const numeric
				operandType = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE; //是一個常數
				bw.Write(operandType); // write type of address
				// Convert.ToInt64 throws on digits that overflow a long, for example
				// "99999999999999999999".
				longValue = Convert.ToInt64(line[2].TokenString);
				WriteValue(bw, longValue);
			}
			else 
				if (line[2].Type == TokenType.isFloat) 
			{ // const float numeric
				operandType = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING;
				bw.Write(operandType); // write type of address
				floatValue = Convert.ToDouble(line[2].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				WriteValue(bw, floatValue);
			}
			//*** source

			if (line[4].Type == TokenType.isTag)
			{ // TagName
				foundrows = smManager.SMDataSet.Tables["TagInfo"].Select("Name='"+line[4].TokenString.Replace("'", "''")+"'");
				if (foundrows.Length==0)
					return false;
				
				if ((bool)foundrows[0]["PLCTag"])
				{
					errlist.Add(new MacroErrorMsg(line[4].LineNo,line[4].Position,"L05005")); 	
					return false;
				}
				else
				{
					bw.Write(0); // 非PLC Tag
				}
				
				WriteTag(bw, foundrows[0]);
			}
			else 
				if (line[4].Type == TokenType.isValue) 
			{ // const numeric
				operandType = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE;
				bw.Write(operandType); // write type of address
				longValue = Convert.ToInt64(line[4].TokenString);
				WriteValue(bw, longValue);

			}
			else 
				if (line[4].Type == TokenType.isFloat) 
			{ // const float numeric
				operandType = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING;
				bw.Write(operandType); // write type of address
				floatValue = Convert.ToDouble(line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				WriteValue(bw, floatValue);
			}
        
			// An operator outside the six known ones gives 0, and the method fails silently. Both
			// operands have already been written to bw by then.
			long conditionCode = GetConditionCode(line[3].TokenString);
			if (conditionCode == 0L) return false;
                        

			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE); // write type of address
			WriteValue(bw, conditionCode);

			//*** Next Address for Stack
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS); // write type of address
			WriteAddress(bw, fEndAddress);


			//*** Next Address for Stack
			bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_INSTRUCT_ADDRESS); // write type of address
			WriteAddress(bw, fNextAddress);
			
			return true;
		}

		/// <summary>
		/// Maps a comparison token to its ExpressTag code. The match is exact and case-sensitive,
		/// and 0 means no match.
		/// </summary>
		private long GetConditionCode(string tkstr)
		{
			if (tkstr == "<") return (int)ExpressTag.Condition_SmaThan;
			if (tkstr == "<=") return (int)ExpressTag.Condition_SmaOrE;
			if (tkstr == "==") return (int)ExpressTag.Condition_Equal;
			if (tkstr == ">=") return (int)ExpressTag.Condition_LarOrE;
			if (tkstr == ">") return (int)ExpressTag.Condition_LarThan;
			if (tkstr == "<>") return (int)ExpressTag.Condition_NotEqual;
			return 0L;
		}

	}
}
