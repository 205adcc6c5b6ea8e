/*
 * Classifies tokens for the macro tokenizer through one instance that is created on first access.
 * Words are upper-cased and matched against a keyword table that maps each to a TokenType. Symbols
 * are matched exactly against a symbol table. A small set lists the characters that begin every
 * two-character symbol. Unknown words and symbols both come back as isUnknow. Tags are marked by
 * brace delimiters.
 */
using Vallera.DalmeRio;
using System;
using System.Collections;
using System.Collections.Specialized;


namespace Vallera.DalmeRio
{
	public class KeywordManager
	{
		/// <summary>
		/// Set by GetKeywordManager on its first read. The constructor is private, so that getter
		/// is the only way to obtain an instance.
		/// </summary>
		static KeywordManager fkm;
		private Hashtable fKeywordMap;
		private Hashtable fSymbolMap;
		private StringCollection fMultiSymbolMB;
		
		public static KeywordManager GetKeywordManager
		{
			get
			{
				if ( fkm == null )
				{
					fkm = new KeywordManager();
				}
				return fkm;
			}
		}
		
		private KeywordManager()
		{
			this.fKeywordMap = new Hashtable();
			this.initKeywordMap();

			this.fSymbolMap = new Hashtable();
			this.initSymbolMap();

			this.fMultiSymbolMB = new StringCollection();
			this.initMultiSymbolMB();
		}

		/// <summary>
		/// Keys are upper case and PickWordOutInCode upper-cases its input, so "mov", "Mov" and
		/// "MOV" all map to isKeyWordD. Adding a key twice would throw during construction.
		/// </summary>
		private void initKeywordMap()
		{
			this.fKeywordMap.Add( "BCD", TokenType.isKeyWordS );
			this.fKeywordMap.Add( "BIN", TokenType.isKeyWordS );
			this.fKeywordMap.Add( "NOT", TokenType.isKeyWordS );
			this.fKeywordMap.Add( "BINV", TokenType.isKeyWordS );
			this.fKeywordMap.Add( "RANDOM", TokenType.isKeyWordS );

			this.fKeywordMap.Add( "MAX", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "MIN", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "AVG", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "SUM", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "SQR", TokenType.isKeyWordS );
			this.fKeywordMap.Add( "AND", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "OR", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "XOR", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "SHL", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "SHR", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "COPY", TokenType.isKeyWordSD );
			this.fKeywordMap.Add( "FILL", TokenType.isKeyWordSD );
			this.fKeywordMap.Add( "ADD", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "SUB", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "NUL", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "DIV", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "MOD", TokenType.isKeyWordD );
			this.fKeywordMap.Add( "MOV", TokenType.isKeyWordD );

			this.fKeywordMap.Add( "RET", TokenType.isFlowControlKeyWord );
			this.fKeywordMap.Add( "GOTO", TokenType.isFlowControlKeyWord );
			this.fKeywordMap.Add( "CALL", TokenType.isCall );
			this.fKeywordMap.Add( "ON", TokenType.isKeyWord );
			this.fKeywordMap.Add( "OFF", TokenType.isKeyWord );
			this.fKeywordMap.Add( "BSET", TokenType.isKeyWord );
			this.fKeywordMap.Add( "BCLR", TokenType.isKeyWord );
			this.fKeywordMap.Add( "LABEL", TokenType.isKeyWord );
			this.fKeywordMap.Add( "DELAY", TokenType.isKeyWordSS );

			this.fKeywordMap.Add( "IF", TokenType.isBlockKeyWord );
			this.fKeywordMap.Add( "ELSE", TokenType.isBlockKeyWord );
			this.fKeywordMap.Add( "ELSEIF", TokenType.isBlockKeyWord );
			this.fKeywordMap.Add( "ENDIF", TokenType.isBlockKeyWord );
			this.fKeywordMap.Add( "FOR", TokenType.isBlockKeyWord );
			this.fKeywordMap.Add( "NEXT", TokenType.isBlockKeyWord );

			this.fKeywordMap.Add( "SHOWWINDOW", TokenType.isKeyWordSD );
			this.fKeywordMap.Add( "HIDEWINDOW", TokenType.isKeyWordSS );
			this.fKeywordMap.Add( "SHOWSCREEN", TokenType.isKeyWordSS );


		}

		private void initSymbolMap()
		{
			// Lookups here are not upper-cased, since symbols have no letter case.
			this.fSymbolMap.Add( "=", TokenType.isOperationSymbol );
			this.fSymbolMap.Add( "+", TokenType.isOperationSymbol );
			this.fSymbolMap.Add( "-", TokenType.isOperationSymbol );
			this.fSymbolMap.Add( "*", TokenType.isOperationSymbol );
			this.fSymbolMap.Add( "/", TokenType.isOperationSymbol );
			this.fSymbolMap.Add( "%", TokenType.isOperationSymbol );

			this.fSymbolMap.Add( "<", TokenType.isConditionSymbol );
			// Multi-character keys match only through PickSymbolOutInCode with the full string.
			// isSymbol tests one character, so it finds '<' but never "<=".
			this.fSymbolMap.Add( "<=", TokenType.isConditionSymbol );
			this.fSymbolMap.Add( "==", TokenType.isConditionSymbol );
			this.fSymbolMap.Add( "<>", TokenType.isConditionSymbol );
			this.fSymbolMap.Add( ">", TokenType.isConditionSymbol );
			this.fSymbolMap.Add( ">=", TokenType.isConditionSymbol );

			this.fSymbolMap.Add( "(", TokenType.isOtherSymbol );
			this.fSymbolMap.Add( ")", TokenType.isOtherSymbol );
			this.fSymbolMap.Add( ",", TokenType.isOtherSymbol );
			this.fSymbolMap.Add( ":", TokenType.isOtherSymbol );

			// The newline is a symbol of its own, classed as isSplit.
			this.fSymbolMap.Add( "\n", TokenType.isSplit );
		}

		private void initMultiSymbolMB()
		{
			// "<=", "==", "<>" and ">=" all begin with one of these three characters.
			// isMultiSymbolMB therefore tells whether a symbol might continue into the next
			// character.
			this.fMultiSymbolMB.Add("=");
			this.fMultiSymbolMB.Add("<");
			this.fMultiSymbolMB.Add(">");
		}

		/// <summary>
		/// For example, "goto" becomes "GOTO" and returns isFlowControlKeyWord, while "foo" returns
		/// isUnknow.
		/// </summary>
		public TokenType PickWordOutInCode( string str )
		{
			if ( this.fKeywordMap.ContainsKey( str.ToUpper() ) )
			{
				return ( TokenType )(this.fKeywordMap[str.ToUpper()]);
			}
			else
			{
				return TokenType.isUnknow;
			}
		}

		public TokenType PickSymbolOutInCode( string str )
		{
			if ( this.fSymbolMap.ContainsKey( str ) )
			{
				return ( TokenType )( this.fSymbolMap[str] );
			}
			else
			{
				return TokenType.isUnknow;
			}
		}

		/// <summary>
		/// The character is wrapped in a one-character string because the table's keys are strings.
		/// </summary>
		public bool isSymbol( Char c )
		{
			return this.fSymbolMap.ContainsKey( new String( c, 1 ) );
		}

		/// <summary>
		/// '{' and '}' are the delimiters for tag names, as distinct from the entries in the symbol
		/// table.
		/// </summary>
		public Char GetTagSymbolLeft
		{
			get
			{
				return '{';
			}
		}

		public Char GetTagSymbolRight
		{
			get
			{
				return '}';
			}
		}

		public bool isMultiSymbolMB( Char c )
		{
			return this.fMultiSymbolMB.Contains( new String(c, 1) );
		}

	}
}
