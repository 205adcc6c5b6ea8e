/*
 * Compiles an elseif line together with the lines of its block. The block's lines are compiled
 * into a memory buffer first, so that the end and next addresses are known before this line's own
 * code is written ahead of them.
 */
using System.Collections;

namespace Vallera.DalmeRio
{
///////////////////////////////////////////////////////////////////////
//////////////////////  class ElseifTokenLine  ///////////////////
///////////////////////////////////////////////////////////////////////
	public class ElseifTokenLine : TokenLine
	{
		public ElseifTokenLine(int pos_s,int pos_e,MacroCollection mc) : base(pos_s,pos_e,mc)
		{
		}

		public override bool LineCompile(ref uint address_count,ref int pos, MacroLines ml, System.IO.BinaryWriter bw, ArrayList errlist)
		{
			MacroCompiler mc = MacroCompiler.GetMacroCompiler;	
			BinaryCompiler cmp = null;
			
			// Keep this line's address, because its own code is compiled only after the block has
			// moved address_count on.
			uint start_address = address_count;
			
			//	建個暫存區, 作為 line 編譯後存取的緩衝區
			System.IO.MemoryStream		ms = new System.IO.MemoryStream();
			System.IO.BinaryWriter		writer = new System.IO.BinaryWriter(ms); 

			int first_token_pos = fMacroLine[0].BlockTokenPos;
		
			// Reserve one address for this line.
			address_count++;
			pos++;
	
			cmp = mc.GetCompileFunction(Command.TokenString);
			if(cmp!=null)//Compiler中存在第一個Token的編譯函式
			{
				uint next_address = 0;
				for(;;)
				{
					//	找下一個相同ID
					if(ml[pos][0].BlockTokenPos==first_token_pos)
					{
						next_address = address_count-1;
						if(ml[pos].LineCompile(ref address_count, ref pos, ml,writer,errlist)==false)
						{
							return(false);
						}
						break;
					}
					else if(ml[pos].LineCompile(ref address_count, ref pos, ml,writer,errlist)==false)
					{					
						return(false);
					}

					++pos;
					// If the lines run out before a line with the same block position is found,
					// the compile fails.
					if(ml.Count==pos)
						return(false);
				}

				((Cmp_ELSEIF)cmp).EndAddress = address_count-1;
				((Cmp_ELSEIF)cmp).NextAddress = next_address;
			
				// Write this line's code into bw first, so it comes before the buffered block.
				if(cmp.CompileLine(ref start_address,fMacroLine,bw,errlist)==false)
				{
					return(false);
				}
			}
		
			ms.WriteTo(bw.BaseStream);
			writer.Close();
			return true;
		}
	}
}
