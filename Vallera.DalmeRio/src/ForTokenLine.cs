using System.Collections;
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// FOR line: compiles the loop body up to its own NEXT, then links FOR and NEXT through their
	/// addresses.
	/// </summary>
	public class ForTokenLine : TokenLine
	{
		public ForTokenLine( int pos_s, int pos_e, MacroCollection mc ) : base( pos_s, pos_e, mc )
		{
		}

		/// <summary>
		/// The FOR record needs the NEXT address, so the body goes to a buffer that is written
		/// after it. A nested FOR consumes its own NEXT, so the first NEXT met here is this loop's.
		/// Fails with no error added when no NEXT follows.
		/// </summary>
		public override bool LineCompile( ref uint address_count, ref int pos, MacroLines ml, BinaryWriter bw, ArrayList errlist )
		{
			MacroCompiler compiler = MacroCompiler.GetMacroCompiler;
			// The FOR keeps this address; the body lines take the addresses after it.
			uint forAddress = address_count;
			address_count += 1;
			pos += 1;

			MemoryStream bodyStream = new MemoryStream();
			BinaryWriter bodyWriter = new BinaryWriter( bodyStream );

			while ( pos < ml.Count )
			{
				if ( ml[pos] is NextTokenLine )
				{
					BinaryCompiler bc = compiler.GetCompileFunction( Command.TokenString );
					if ( bc == null )
					{
						return false;
					}

					// The loop ends at the NEXT record, which takes the next free address.
					( (Cmp_FOR)bc ).EndAddress = address_count;
					uint tmpAddress = forAddress;
					if ( !bc.CompileLine( ref tmpAddress, this.fMacroLine, bw, errlist ) )
					{
						return false;
					}

					bodyStream.WriteTo( bw.BaseStream );
					bodyWriter.Close();

					// NEXT jumps back to the FOR record.
					( (NextTokenLine)ml[pos] ).ForAddress = forAddress;
					return ml[pos].LineCompile( ref address_count, ref pos, ml, bw, errlist );
				}

				if ( !ml[pos].LineCompile( ref address_count, ref pos, ml, bodyWriter, errlist ) )
				{
					return false;
				}
				pos += 1;
			}

			bodyWriter.Close();
			return false;
		}
	}
}
