/*
 * Compiles FILL, the keyword MacroCompiler maps to this class. The destination is token 2 and the
 * source is token 4. Both are written in the same operand order used by the other statement
 * compilers. Unlike SPOPE, either operand may be a PLC or a non-PLC tag. Each tag is written as a
 * 1 or 0 flag followed by its ID, Type and ArrayLength, and a constant source is written as a
 * typed long or double.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Vallera.DalmeRio
{
	public class Cmp_SPOPF : Cmp_Base
	{
		public Cmp_SPOPF(int fncode ):base(fncode)
		{
		}

		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);

			uint len = 2; 
			bw.Write(len); // length

			MacroManager smManager = MacroManager.GetMacroManager;
			int operandType;
                        
			//*** destination
			DataRow [] foundrows;
			foundrows = smManager.SMDataSet.Tables["TagInfo"].Select("Name='"+line[2].TokenString.Replace("'", "''")+"'");
                        
			// A constant in the destination slot reports L05004. An unknown tag name fails without
			// a message.
			if (foundrows.Length==0) 
			{
				if (line[2].Type  == TokenType.isValue || line[2].Type == TokenType.isFloat)
				{
					errlist.Add(new MacroErrorMsg(line[2].LineNo,line[2].Position,"L05004")); 
				}
				return false;
			}
                        
			// The flag is taken straight from the row's PLCTag column, so both kinds of tag are
			// accepted here.
			if ((bool)foundrows[0]["PLCTag"])
			{
				bw.Write(1);
			}
			else
			{
				bw.Write(0); // 非PLC Tag
			}
				
			WriteTag(bw, foundrows[0]);

			//source
			if (line[4].Type == TokenType.isTag) 
			{ // TagName
				// An unknown source tag name returns false without adding anything to errlist.
				foundrows = smManager.SMDataSet.Tables["TagInfo"].Select("Name='"+line[4].TokenString.Replace("'", "''")+"'");
				if (foundrows.Length==0) 
					return false;
                                   
				if ((bool)foundrows[0]["PLCTag"]) 
				{
					bw.Write(1);	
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
				// A constant source gets the VALUE operand type followed by the 64-bit value and a
				// trailing 0 from WriteValue.
				operandType = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE;
				bw.Write(operandType); // write type of address
				long Dint = Convert.ToInt64(line[4].TokenString);
				WriteValue(bw, Dint);
			}
			else 
				if (line[4].Type == TokenType.isFloat) 
			{ // const float numeric
				operandType = (int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING;
				bw.Write(operandType); // write type of address
				double Dfloat = Convert.ToDouble(line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				WriteValue(bw, Dfloat);
			}
                        
			return true;
		}

	}
}
