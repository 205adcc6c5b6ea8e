/*
 * Compiles a two-operand statement whose destination, token 0, must be a PLC tag and whose source,
 * token 4, is a non-PLC tag or a numeric constant. Tags are resolved by name through the shared
 * TagInfo table. A PLC flag of 1 or 0 stands in front of each tag's ID, Type and ArrayLength.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;

namespace Vallera.DalmeRio
{
	public class Cmp_SPOPE : Cmp_Base
	{
		public Cmp_SPOPE(int fncode ):base(fncode)
		{
		}

		public override bool CompileLine(ref uint address_count, MacroCollection line, BinaryWriter bw, ArrayList errlist)
		{
			bw.Write(address_count); address_count++;
			bw.Write(fFunCode);

			uint len = 2; 
			bw.Write(len); // length

			MacroManager smManager = MacroManager.GetMacroManager;

			//*** destination 或 const value
			DataRow [] foundrows;
			// Token 0 is looked up as a tag name whatever its token type, so a constant there
			// simply finds no row.
			foundrows = smManager.SMDataSet.Tables["TagInfo"].Select("Name='"+line[0].TokenString.Replace("'", "''")+"'");
			if (foundrows.Length==0) 
			{
				// Only a constant destination gets message L05004. Any other unknown name returns
				// false silently.
				if (line[0].Type  == TokenType.isValue || line[0].Type == TokenType.isFloat)
				{
					errlist.Add(new MacroErrorMsg(line[0].LineNo,line[0].Position,"L05004")); 
				}
				return false;
			}
                        
			// This is the reverse of the source rule below: the destination must be a PLC tag,
			// otherwise L05002.
			if (!(bool)foundrows[0]["PLCTag"]) 
			{
				errlist.Add(new MacroErrorMsg(line[0].LineNo,line[0].Position,"L05002")); 	
				return false;
			}

			bw.Write(1);

			WriteTag(bw, foundrows[0]);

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

				// If token 4 is none of tag, integer or float, no source operand is written, yet
				// the method still returns true.
				bw.Write(0);
				WriteTag(bw, foundrows[0]);
			}
			else 
				if (line[4].Type == TokenType.isValue) 
			{ // const numeric
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_VALUE); // write type of address
				long Dint = Convert.ToInt64(line[4].TokenString);
				WriteValue(bw, Dint);
			}
			else 
				if (line[4].Type == TokenType.isFloat) 
			{ // const float numeric
				bw.Write((int)SMLanguage.OPERTYPE.TOKEN_TYPE_FLOATING); 
				double Dfloat = Convert.ToDouble(line[4].TokenString, System.Globalization.CultureInfo.InvariantCulture);
				WriteValue(bw, Dfloat);
			}
        
			return true;
		}

	}
}
