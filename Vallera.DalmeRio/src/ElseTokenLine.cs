/*
 * Compiles an else line together with the body that follows it. One address is reserved for the
 * else instruction, and the following lines are compiled into a memory buffer up to a line whose
 * first token has this line's BlockTokenPos; that closing line is compiled too. The else record,
 * now holding EndAddress and NextAddress, is written to bw ahead of the buffered body.
 */
using System.Collections;
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// ElseTokenLine 的摘要描述。
	/// </summary>
	public class ElseTokenLine:TokenLine
	{
		public ElseTokenLine(int pos_s, int pos_e,MacroCollection mc):base(pos_s, pos_e,mc)
		{
		}

		public override bool LineCompile(ref uint address_count, ref int pos, MacroLines ml, BinaryWriter bw, ArrayList errlist)
		{
			MacroCompiler mc = MacroCompiler.GetMacroCompiler;
			BinaryCompiler cmp = null;
			uint StackAddress = address_count;
			MemoryStream stream = new MemoryStream();
			BinaryWriter bw2 = new BinaryWriter(stream);
			int block_pos = fMacroLine[0].BlockTokenPos;
			address_count++;
			pos++;
			cmp = mc.GetCompileFunction(this.Command.TokenString);
			if(cmp != null)
			{
				uint next_address = 0;
				while(true)
				{
					if(ml[pos][0].BlockTokenPos==block_pos)
					{
						// Example: with the else at 10 and body records at 11 to 13, address_count
						// is 14 on reaching the closing line, so next_address is 13.
						next_address = (address_count-1);
						if(ml[pos].LineCompile(ref address_count, ref pos, ml, bw2, errlist))break;
						else return false;
					}
					else
					{
						if(!ml[pos].LineCompile(ref address_count, ref pos, ml, bw2, errlist))
							return false;
					}
					pos++;
					// Running out of lines before the closing line is found returns false.
					if(ml.Count==pos)return false;
				}

				((Cmp_ELSE)cmp).EndAddress = address_count-1;
				((Cmp_ELSE)cmp).NextAddress = next_address;
				if(!cmp.CompileLine(ref StackAddress, this.fMacroLine, bw, errlist)) return false;
			}
			
			stream.WriteTo(bw.BaseStream);
			bw2.Close();	
			return true;
		}
	}
}
