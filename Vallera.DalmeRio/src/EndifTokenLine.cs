/*
 * Compiles an ENDIF line by fetching the compile function for its command, setting both its end
 * and next addresses to one past the current address, and delegating to it. With no compile
 * function it returns false.
 */
using System.Collections;
using System.IO;


namespace Vallera.DalmeRio
{
	public class EndifTokenLine : TokenLine
	{
		public EndifTokenLine( int pos_s, int pos_e, MacroCollection mc ) : base( pos_s, pos_e, mc )
		{
		}

		public override bool LineCompile( ref uint address_count, ref int pos, MacroLines ml, BinaryWriter bw, ArrayList errlist )
		{
			MacroCompiler compiler = MacroCompiler.GetMacroCompiler;
			BinaryCompiler bc = compiler.GetCompileFunction( Command.TokenString );

			if ( bc != null )
			{
				Cmp_ENDIF cmpEndif = (Cmp_ENDIF)bc;
				cmpEndif.EndAddress = address_count + 1;
				cmpEndif.NextAddress = address_count + 1;
				return bc.CompileLine( ref address_count, this.fMacroLine, bw, errlist );
			}

			return false;
		}
	}
}
