/*
 * Holds one lexical token: its text, source line and position, classified type, command role and
 * the position of a related block token. Type, CommandType and BlockTokenPos start as unknown,
 * normal and -1, and can be set later through their properties, while line and position stay fixed
 * after construction.
 */
using System;

namespace Vallera.DalmeRio
{
    public class Token
    {
        private TokenType      fTty;
        private string         fTokenStr;        
        private int            fLineNo;
        private int            fPos;
        private CommandType    fCommandType;
        /// <summary>
        /// A value of -1 means no linked block token, and the CommandType setter puts it back to -1
        /// for end and single-if commands.
        /// </summary>
        private int            fBlockTokenPos;
        /// <summary>
        /// The constructor does not set this, so it reads 0 until assigned.
        /// </summary>
        private int            fID;

        public Token(string tstr, int lineno, int pos)
        {
            fTty = TokenType.isUnknow;
            fTokenStr = tstr;            
            fLineNo = lineno;
            fPos = pos;
            fCommandType = CommandType.isNormal;
            fBlockTokenPos = -1;
        }

        public int ID
        {
            get { return fID; }
            set { fID = value;}
        }

        public TokenType Type
        {
            get { return fTty; }
            set { fTty = value; }
        }
       
        public CommandType CommandType
        {
            get { return fCommandType; }
            // Assigning isEnd or isSingleIf clears BlockTokenPos, so a link set before this
            // assignment is lost; set CommandType first.
            set { fCommandType = value;
                if (fCommandType == CommandType.isEnd ||
                    fCommandType == CommandType.isSingleIf)
                {
                    fBlockTokenPos = -1;
                }
                
            }
        }

        public int BlockTokenPos
        {
            get 
            {
                return fBlockTokenPos;
            }
            set { fBlockTokenPos = value; }
        }

        public string TokenString
        {
            get { return fTokenStr; }
            set { fTokenStr = value; }
        }

        public int LineNo
        {
            get { return fLineNo; }
        }

        public int Position
        {
            get { return fPos;}
        }

        public override string ToString()
        {
            return "(" + fLineNo + ", " + fPos + " : " + fTty + "; " + fCommandType + ", " + fBlockTokenPos + ")  " + fTokenStr;
        }

 
    }
}
