/*
 * Compiles a BEGIN…END block. It reserves the BEGIN line's address and compiles the following
 * lines into a memory buffer until END. It then writes the BEGIN record with the end address,
 * appends the buffered body, and passes the BEGIN address to the END line, which it compiles next.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio
{
	public class BeginTokenLine : TokenLine
	{
		public BeginTokenLine(int pos_s , int pos_e , MacroCollection mc) : base(pos_s , pos_e , mc) {}

		public override bool LineCompile(ref uint address_count , ref int pos , MacroLines ml , BinaryWriter bw , System.Collections.ArrayList errlist)
		{
			MacroCompiler mc = MacroCompiler.GetMacroCompiler;
			BinaryCompiler bc=null ;

			uint tmp_address_count = address_count;
			address_count ++;
			
			pos ++;

			// The body is buffered because the BEGIN record must come first in bw, yet it needs
			// EndAddress, which is known only once the body has been compiled.
			System.IO.MemoryStream fMemoryStream = new System.IO.MemoryStream();
			BinaryWriter temp_bw = new BinaryWriter(fMemoryStream);

			bool result = false;

			while(pos < ml.Count)
			{
				if(ml[pos].Command.TokenString.Equals("END"))
				{
					bc = mc.GetCompileFunction(Command.TokenString);
					if(bc != null)
					{
						((Cmp_BEGIN)bc).EndAddress = address_count;
						result = bc.CompileLine(ref tmp_address_count , fMacroLine , bw , errlist);
						if(!result){ break; }
						// Steps the counter back by one so that END's BeginAddress matches the
						// value held before CompileLine ran.
						tmp_address_count --;
					}

					fMemoryStream.WriteTo(bw.BaseStream);
					temp_bw.Close();

					((EndTokenLine) ml[pos]).BeginAddress = tmp_address_count;
					
					if( !((EndTokenLine) ml[pos]).LineCompile(ref address_count , ref pos , ml , bw , errlist) )
					{ break; }
					return true;
				}		

				if( !ml[pos].LineCompile(ref address_count , ref pos , ml , temp_bw , errlist) )
				{ break; }
				pos++;
			}
			
			temp_bw.Close();
			// Reached when the lines run out before END, or when an inner line fails to compile.
			return false;
		}
	}
}
