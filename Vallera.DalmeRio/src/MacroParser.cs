/*
 * Tokenizes macro source text into a MacroCollection. The source is split on '\n'. Whole-line and
 * trailing ';' comments are dropped. Each remaining line is scanned into tag, identifier, number
 * and symbol tokens, with a split token appended after any line that has visible content. Each
 * token's ID is set to its index in the collection right after it is added. Errors go into errlist
 * with line and column positions.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio
{
	public class MacroParser
	{
		private KeywordManager fkm;
		public MacroParser()
		{
			fkm = KeywordManager.GetKeywordManager;
		}
		
		public bool MacroParse(MacroCollection mc,string data,ArrayList errlist)
		{
			if (data==null)
			{
				return false;
			}

			string[] lines = null;
			Token splitToken;
			string [] commentArray = null;
			bool existtoken;
			
			int j;

			// Splitting only on '\n' leaves any '\r' at the end of each line. That is why the '\r'
			// (0xd) character is skipped explicitly below.
			lines = data.Split('\n');
			
			int slen;
			// 去註解
			
			existtoken = false;
			for (int i=0;i<lines.Length;i++)
			{

				// A line that starts with ';' produces no tokens and no split token.
				if (!(lines[i].StartsWith(";")))
				{
					
					commentArray = lines[i].Split(';');
					slen = commentArray.Length;
					// Everything from the first ';' onward is cut, for example "ADD <a> 1 ;note"
					// becomes "ADD <a> 1 ".
					if (slen>1) lines[i]=commentArray[0];
					
					//***** LineParse
					if (!LineParse(mc,i,lines[i],errlist))
					{
						return false;
					}
									

					// add split code /n
					if (lines[i].Length!=0)
					{
						// A line of only spaces, tabs and '\r' gets no split token, so blank lines
						// do not create empty statements.
						for(j=0;j<lines[i].Length;j++)
						{
							if (!Char.IsWhiteSpace(lines[i][j]) && lines[i][j]!=0xd)
							{
								existtoken = true;
								break; 
							}
						}

						if (existtoken)
						{
							// The split token is given lines.Length as its position argument, not
							// a column within the line.
							splitToken = new Token("\n",i,lines.Length);
							splitToken.Type = TokenType.isSplit;
							mc.Add(splitToken);
							splitToken.ID = mc.Count-1;
							existtoken = false;
						}
												
					}

				}
			}

			return true;
		}


		/// <summary>
		/// Scans one line left to right, choosing a token kind by the current character. Returns
		/// false on the first structural error, and also whenever errlist already holds any
		/// message.
		/// </summary>
		private bool LineParse(MacroCollection mc,int lineno ,string str, ArrayList errlist)
		{
			bool nummark = false;
			Token token;
			char[] cArray = str.ToCharArray();
			int cArrayLen = cArray.Length;
			int pos = 0;
			int scpos = 0;
			int len = 0;

			while (true)
			{
				if (str.Length==0) break;         
				// tag symbol <xxxx>
				if (cArray[pos]==fkm.GetTagSymbolLeft)
				{
					// A missing right tag symbol gives -1, which always satisfies scpos-pos <= 1
					// and so reports C000003. For "<Temp>" at pos 0: scpos=5, len=4, the token is
					// "Temp" and pos becomes 6.
					scpos = FindTagSymbolRight(pos,cArray);
					if (scpos!=-1 && (scpos-pos)>1)
					{
						len = scpos-(pos+1);
						token=new Token(new string(cArray,pos+1,len),lineno,pos);
						token.Type=TokenType.isTag;
						pos = scpos+1;
						mc.Add(token);
						token.ID = mc.Count-1;
					}
					else
						if ((scpos-pos)<=1)
					{
						errlist.Add(new MacroErrorMsg(lineno,pos,"C000003")); // wrong tag name
						return false;
					}

				}
				else 
					if(char.IsLetter(cArray[pos]))
				{
					// Identifiers start with a letter and continue over letters, digits, '_' and
					// '.'.
					len = FindStringOutInCherArray(pos,cArray);
					token=new Token(new string(cArray,pos,len),lineno,pos);
					token.Type=TokenType.isString;
					pos+=len;
					mc.Add(token);
					token.ID = mc.Count-1;
				}
				else 
					if(char.IsDigit(cArray[pos]))
				{
					// FloatCheck and FindNumberOutInCherArray together split "1.2.3": FloatCheck
					// returns false at the second '.', while the length is 3. The token is
					// therefore "1.2", typed isValue, and ".3" is scanned next.
					nummark = FloatCheck(pos,cArray);
					len = FindNumberOutInCherArray(pos,cArray);
					token=new Token(new string(cArray,pos,len),lineno,pos);
					if (nummark)
					{
						token.Type=TokenType.isFloat;
					}
					else
					{
						token.Type=TokenType.isValue;
					}
					pos+=len;
					mc.Add(token);
					token.ID = mc.Count-1;
				}
                else 
					if (fkm.isMultiSymbolMB(cArray[pos]))
				{
					// A multi-character symbol at the very end of the line is an error, even when
					// a single character would be valid.
					if ((pos+1)>=cArrayLen)
					{
						errlist.Add(new MacroErrorMsg(lineno,pos,"C040001")); 
						return false;
					}

					// Two adjacent multi-symbol characters are always taken as one two-character
					// token.
					if (fkm.isMultiSymbolMB(cArray[pos+1]))
					{
						len = 2;
					}
					else
					{
						len = 1;
					}

					token=new Token(new string(cArray,pos,len),lineno,pos);
					token.Type=TokenType.isSymbol;
					pos+=len;
					mc.Add(token);
					token.ID = mc.Count-1;
				}
				else 
					if (fkm.isSymbol(cArray[pos]))
				{
					// "(-n)" is read as one negative literal. For "(-5)" at pos 0: len=1, scpos=3
					// holds ')', the token is "-5" at column 1, and pos becomes 4. Without a
					// closing ')' the code falls through and emits "(" as a plain symbol.
					if (cArray[pos]=='(')
					{
						if ((pos+1)>=cArrayLen)
						{
							errlist.Add(new MacroErrorMsg(lineno,pos,"C040001")); 
							return false;
						}

						if (cArray[pos+1]=='-')
						{
							if ((pos+2)>=cArrayLen)
							{
								errlist.Add(new MacroErrorMsg(lineno,pos,"C040001")); 
								return false;
							}
							
							nummark = FloatCheck(pos+2,cArray);
							len = FindNumberOutInCherArray(pos+2,cArray);
							scpos = pos+2+len;

							if (scpos>=cArrayLen)
							{
								errlist.Add(new MacroErrorMsg(lineno,pos,"C040001")); 
								return false;
							}
												
							if (cArray[scpos]==')')
							{
								token=new Token(new string(cArray,pos+1,len+1),lineno,pos+1);
								if (nummark)
								{
									token.Type=TokenType.isFloat;
								}
								else
								{
									token.Type=TokenType.isValue;
								}
								pos=pos+2+len+1;
								mc.Add(token);
								token.ID = mc.Count-1;

								if (pos<cArrayLen) continue;
								else break;
								
							}
						}
					}

					len = 1;
					token=new Token(new string(cArray,pos,len),lineno,pos);
					token.Type=TokenType.isSymbol;
					pos+=len;
					mc.Add(token);
					token.ID = mc.Count-1;
				}
				else 
				{
					// Unknown characters are reported as C040008 and skipped, so scanning
					// continues and can collect several errors on one line.
					if (cArray[pos]!=' ' && cArray[pos]!=0xd && cArray[pos]!='\t')
						errlist.Add(new MacroErrorMsg(lineno,pos,"C040008",new string(cArray[pos],1)));
					pos+=1;
				}


				if (pos>=cArrayLen) break; // 到達Line Buffer結尾,離開

			}

			// The whole errlist is checked, so messages from earlier lines or earlier callers also
			// make this line fail.
			if (errlist.Count==0)
				return true;
			
			return false;

		}

		


		//*** 搜尋<>Symbol最右邊的位置
		private int FindTagSymbolRight(int spos, char[] c)
		{
			// Returns the index of the first right tag symbol at or after spos, or -1 if there is
			// none.
			for(int i=spos;i<c.Length;i++)
				if (c[i]==fkm.GetTagSymbolRight)
				{
					return i;
				}
			return -1;
		}


		/// <summary>
		/// Returns the length of the digit run starting at spos, allowing at most one '.'. For
		/// example "12.5x" gives 4.
		/// </summary>
		private int FindNumberOutInCherArray(int spos, char[] c)
		{
			bool nummark = false;
			
			for(int i=spos;i<c.Length;i++)
			{
				if (!(char.IsDigit(c[i])))
				{
					if (c[i]=='.')
					{
						if (!nummark)					
							nummark = true;
						else
							return (i-spos);
					}
					else						
						return (i-spos);
				}
			}
			return (c.Length-spos);
			
		}


		/// <summary>
		/// True only if the number contains exactly one '.'. A second '.' makes it false.
		/// </summary>
		private bool FloatCheck(int spos,char[] c)
		{
			bool nummark = false;
			
			for(int i=spos;i<c.Length;i++)
			{
				if (!(char.IsDigit(c[i])))
				{
					if (c[i]=='.')
					{
						if (!nummark)					
							nummark = true;
						else
						{
							nummark = false;
							break;
						}
					}
					else						
						break;

				}
			}

			return nummark;
			
		}

		/// <summary>
		/// Measures identifier length. The run stops at the first character that is not a letter,
		/// digit, '_' or '.'.
		/// </summary>
		private int FindStringOutInCherArray(int spos, char[] c)
		{
			for(int i=spos;i<c.Length;i++)
			{
				if (!(char.IsLetter(c[i]) || char.IsDigit(c[i]) 
					   || c[i]=='_' || c[i]=='.'))
				{
					return (i-spos);
				}
			}
			return (c.Length-spos);
		}
	}
}
