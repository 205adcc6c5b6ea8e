/*
 * Cuts a flat token collection into statement lines at split tokens and wraps each one in a
 * TokenLine or a keyword-specific subclass. It also picks the token that names each line's
 * command. MacroSplit is called repeatedly with the same pos, which it moves past each split
 * token. The constructor copies the line's tokens and runs SetCommand, which may rewrite a symbol
 * token's text and type. LineCompile then looks up a compiler by the command's text and hands it
 * the whole token line.
 */
using System;
using System.IO;
using System.Collections;

namespace Vallera.DalmeRio
{
    public class TokenLine
    {
        private Token fCommand;
        protected MacroCollection fMacroLine;

        /// <summary>
        /// Returns null once pos reaches the last token, so a lone trailing token never forms a
        /// line. Example: with tokens A B ; C D, where ; is the split token, pos 0 gives the line A
        /// B and pos 3. The next call gives C D and pos 6, and a third call returns null.
        /// </summary>
        public static TokenLine MacroSplit(ref int pos, MacroCollection mc)
        {
            if (pos >= mc.Count - 1) return null;
            int cur_pos = mc.Count;
            int i;
            // If no split token follows, cur_pos stays at the end of the collection and the line
            // takes every remaining token.
            for ( i = pos; i < mc.Count; i++)
            {
                if (mc[i].Type == TokenType.isSplit)
                {
                    cur_pos = i;
                    break;
                }
            }
            TokenLine tl = null;
            // The first token's exact, case-sensitive text picks the subclass, and any other line
            // becomes a plain TokenLine.
            if (mc[pos].TokenString == "FOR")
            {
                tl = new ForTokenLine(pos, cur_pos, mc);
            }
            else if (mc[pos].TokenString == "NEXT")
            {
                tl = new NextTokenLine(pos, cur_pos, mc);
            }
            else if (mc[pos].TokenString == "IF")
            {
                tl = new IFTokenLine(pos, cur_pos, mc);
            }
            else if (mc[pos].TokenString == "BEGIN")
            {
                tl = new BeginTokenLine(pos, cur_pos, mc);
            }
            else if (mc[pos].TokenString == "END")
            {
                tl = new EndTokenLine(pos, cur_pos, mc);
            }
            else if (mc[pos].TokenString == "ELSE")
            {
                tl = new ElseTokenLine(pos, cur_pos, mc);
            }
            else if (mc[pos].TokenString == "ELSEIF")
            {
                tl = new ElseifTokenLine(pos, cur_pos, mc);
            }
            else if (mc[pos].TokenString == "ENDIF")
            {
                tl = new EndifTokenLine(pos, cur_pos, mc);
            }
            else
            {
                tl = new TokenLine(pos, cur_pos, mc);
            }
            pos = cur_pos + 1;
            return tl;
        }


        public TokenLine(int pos_s, int pos_e, MacroCollection mc)
        {
            fMacroLine = new MacroCollection();
            // Adds the tokens in the half-open range from pos_s to pos_e, so the split token at
            // pos_e is left out.
            for (int i = pos_s; i < pos_e; i++)
            {
                fMacroLine.Add(mc[i]);
            }
            SetCommand();

        }

        public Token this[int index]
        {
            get
            {                
                // Returns null rather than throwing at or past the end, so a short line can be
                // probed for optional operands.
                if (index < fMacroLine.Count)return fMacroLine[index];
                else return null;
            }
        }

        /// <summary>
        /// Chooses the command token from the token count and types. A call token at index 0 is
        /// taken before any count is checked. If no case matches, fCommand stays null and
        /// LineCompile returns false.
        /// </summary>
        private void SetCommand()
        {
            SymbolTranslate st = SymbolTranslate.GetSymbolTranslate;
            if(fMacroLine[0].Type == TokenType.isCall)
            {
                fCommand = fMacroLine[0];
                return;
            }

            if (fMacroLine.Count == 1)
            {
                fCommand = fMacroLine[0];
                return;
            }
            else if (fMacroLine.Count == 2)
            {
                if (fMacroLine[0].Type == TokenType.isFlowControlKeyWord ||
                    fMacroLine[0].Type == TokenType.isBlockKeyWord)
                {
                    fCommand = fMacroLine[0];
                    return;
                }
                else if (fMacroLine[0].Type == TokenType.isString && 
                         fMacroLine[1].Type == TokenType.isOtherSymbol)
                {
                    // The raw symbol is replaced by its translated name and reclassified, so the
                    // compiler is later looked up by that name.
                    fMacroLine[1].TokenString = st.SymbolTransToString(fMacroLine[1].TokenString);
                    fMacroLine[1].Type = KeywordManager.GetKeywordManager.PickWordOutInCode(fMacroLine[1].TokenString);
                    fCommand = fMacroLine[1];
                    return;
                }
            }
            else if(fMacroLine.Count == 3)
            {
                 // A three-token line always takes its middle token as the command, whatever the
                 // types are.
                 fMacroLine[1].TokenString = st.SymbolTransToString(fMacroLine[1].TokenString);
                 fMacroLine[1].Type = KeywordManager.GetKeywordManager.PickWordOutInCode(fMacroLine[1].TokenString);
                 fCommand = fMacroLine[1];
                 return;               
            }
            else if (fMacroLine.Count == 4)
            {
                if (fMacroLine[0].Type == TokenType.isKeyWordSS)
                {
                    fCommand = fMacroLine[0];
                    return;
                }
            }
            else if (fMacroLine.Count == 5)
            {
                // With five tokens, the fourth token (index 3) is translated and becomes the
                // command.
                fMacroLine[3].TokenString = st.SymbolTransToString(fMacroLine[3].TokenString);
                fMacroLine[3].Type = KeywordManager.GetKeywordManager.PickWordOutInCode(fMacroLine[3].TokenString);
                fCommand = fMacroLine[3];
                return;
            }
            else if (fMacroLine.Count == 6)
            {
                // The checks run in order, so a matching keyword at index 0 wins over one at index
                // 2.
                if (fMacroLine[0].Type == TokenType.isKeyWordD ||
                    fMacroLine[0].Type == TokenType.isFlowControlKeyWord  ||
                    fMacroLine[0].Type == TokenType.isBlockKeyWord)
                {
                    fCommand = fMacroLine[0];
                    return;
                }
                if (fMacroLine[2].Type == TokenType.isKeyWordS) 
                {
                    fCommand = fMacroLine[2];
                    return;                
                }
                if (fMacroLine[0].Type == TokenType.isKeyWordSD)
                {
                    fCommand = fMacroLine[0];
                    return;
                }
            }
            else if (fMacroLine.Count == 8)
            {
                if (fMacroLine[2].Type == TokenType.isKeyWordD)
                {
                    fCommand = fMacroLine[2];
                    return;
                }
            }
            else if ((fMacroLine[0].TokenString == "IF") ||
                     (fMacroLine[0].TokenString == "ELSE"   )||
                     (fMacroLine[0].TokenString == "ELSEIF" )||
                     (fMacroLine[0].TokenString == "ENDIF"  ) )
            {
                fCommand = fMacroLine[0];
            }
            
        }
        public Token Command
        {
            get { return fCommand; }

        }

        public bool ParaTagCheck()
        {
            return false;
        }

        /// <summary>
        /// A null command or an unknown command name returns false without adding any error entry.
        /// </summary>
        public virtual bool LineCompile(ref uint address_count, ref int pos, MacroLines ml, BinaryWriter bw, ArrayList errlist)
        {
            MacroCompiler mc = MacroCompiler.GetMacroCompiler;
            if (fCommand == null)
            {
                return false;
            }
            BinaryCompiler cmp = mc.GetCompileFunction(fCommand.TokenString);
            if (cmp == null) return false;
            return cmp.CompileLine(ref address_count, fMacroLine, bw, errlist);
        }

        public override string ToString()
        {
            // Gives the command followed by each token's ToString, each on its own line.
            string tag = "";
            tag += "Command = " + this.fCommand + "\r\n";
            foreach (Token t in fMacroLine)
            {
                tag += t.ToString() + "\r\n";
            }
            return tag;
        }
    }
}
