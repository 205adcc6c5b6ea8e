/*
 * Compiles an IF block. Its body lines are compiled first into a memory buffer, so the addresses
 * they take are known. The IF instruction is then written to the real writer at the address saved
 * on entry, and the buffered body follows it. A single-line IF compiles just the next line. A
 * multi-line IF compiles lines until one whose first token's BlockTokenPos equals the IF's ID.
 * Cmp_IF's EndAddress, NextAddress and IFType are set before its CompileLine runs.
 */
using System.Collections;
using System.IO;


namespace Vallera.DalmeRio
{
	public class IFTokenLine : TokenLine
	{
		public IFTokenLine( int pos_s, int pos_e, MacroCollection mc ) : base( pos_s, pos_e, mc )
		{
		}

		public override bool LineCompile( ref uint address_count, ref int pos, MacroLines ml, BinaryWriter bw, ArrayList errlist )
		{
			MacroCompiler compiler = MacroCompiler.GetMacroCompiler;
			BinaryCompiler bc = null;
			// Kept because the IF instruction is emitted after its body, yet it must use the
			// address it had on entry.
			uint ifAddress = address_count;

			//IF 區塊內容先寫到暫存區, 待 IF 指令寫入後再接上
			MemoryStream bodyStream = new MemoryStream();
			BinaryWriter bodyWriter = new BinaryWriter( bodyStream );

			if ( this.fMacroLine[0].CommandType == CommandType.isSingleIf )
			{
				// Reserves one address for the IF itself, so the body starts at the next address.
				address_count += 1;
				pos += 1;

				if ( !ml[pos].LineCompile( ref address_count, ref pos, ml, bodyWriter, errlist ) )
				{
					return false;
				}

				bc = compiler.GetCompileFunction( Command.TokenString );
				if ( bc != null )
				{
					Cmp_IF cmpIf = (Cmp_IF)bc;
					// With the IF at 10 and a one-address body at 11, address_count becomes 12, so
					// both addresses are 11.
					cmpIf.EndAddress = address_count - 1;
					cmpIf.NextAddress = address_count - 1;
					cmpIf.IFType = 0;

					if ( !bc.CompileLine( ref ifAddress, this.fMacroLine, bw, errlist ) )
					{
						return false;
					}
				}
			}
			else if ( this.fMacroLine[0].CommandType == CommandType.isMultipleIf )
			{
				int blockId = this.fMacroLine[0].ID;
				address_count += 1;
				pos += 1;

				bc = compiler.GetCompileFunction( Command.TokenString );
				if ( bc != null )
				{
					uint nextAddress = 0;
					bool found = false;

					do
					{
						if ( ml[pos][0].BlockTokenPos == blockId )
						{
							// The address just before the matching line, such as an ELSE or ENDIF.
							// The matching line itself is still compiled into the body.
							nextAddress = address_count - 1;
							if ( !ml[pos].LineCompile( ref address_count, ref pos, ml, bodyWriter, errlist ) )
							{
								return false;
							}
							found = true;
							break;
						}

						if ( !ml[pos].LineCompile( ref address_count, ref pos, ml, bodyWriter, errlist ) )
						{
							return false;
						}
						// Each body line's LineCompile may itself advance pos, for a nested IF for
						// instance, before this step moves to the next line.
						pos += 1;
					} while ( ml.Count != pos );

					// Running out of lines without the matching line returns false and adds
					// nothing to errlist.
					if ( !found )
					{
						return false;
					}

					Cmp_IF cmpIf = (Cmp_IF)bc;
					cmpIf.EndAddress = address_count - 1;
					cmpIf.NextAddress = nextAddress;
					cmpIf.IFType = 1;

					if ( !bc.CompileLine( ref ifAddress, this.fMacroLine, bw, errlist ) )
					{
						return false;
					}
				}
			}

			// Appending the buffer only now puts the IF's bytes before its body's, matching their
			// address order.
			bodyStream.WriteTo( bw.BaseStream );
			bodyWriter.Close();
			return true;
		}
	}
}
