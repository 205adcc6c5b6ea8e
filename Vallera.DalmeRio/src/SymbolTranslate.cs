/*
 * Maps edit-time symbols such as "+" or ":" to the statement keywords that MacroCompiler uses as
 * lookup keys. It is a lazily created single instance built the same way as MacroCompiler.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 將編輯符號轉譯程指令字串
	/// </summary>
	public class SymbolTranslate
	{
		private static SymbolTranslate fSymbolTranslate;
		private Hashtable fSymbolTransMap;


		public static SymbolTranslate GetSymbolTranslate
		{
			get
			{
				if(fSymbolTranslate == null) fSymbolTranslate = new SymbolTranslate();
				return fSymbolTranslate;
			}
		}

		private SymbolTranslate()
		{
			fSymbolTransMap = new Hashtable();
			initSymbolTransMap();
		}
		private void initSymbolTransMap()
		{
			fSymbolTransMap.Add("+","ADD");
			fSymbolTransMap.Add("-","SUB");
			fSymbolTransMap.Add("*","NUL");
			fSymbolTransMap.Add("/","DIV");
			fSymbolTransMap.Add("%","MOD");
			fSymbolTransMap.Add("=","MOV");

			fSymbolTransMap.Add("ON","BSET");
			fSymbolTransMap.Add("OFF","BCLR");
			fSymbolTransMap.Add(":","LABEL");
		}
		
		/// <summary>
		/// Symbols are matched exactly and case-sensitively, so "on" does not match "ON". Any
		/// unmapped symbol returns null.
		/// </summary>
		public string SymbolTransToString(string symbol)
		{
			if (!fSymbolTransMap.ContainsKey(symbol))
			{
				return null;
			}
			return (String)fSymbolTransMap[symbol];
		}
	}
}
