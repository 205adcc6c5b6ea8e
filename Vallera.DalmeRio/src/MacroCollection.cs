/*
 * Holds the Token stream read by the lexer and the compilers. Every insert, set, remove and
 * validation compares the runtime type with Token, so objects of any other type, derived types
 * included, raise ArgumentException.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// MacroCollection 的摘要说明。
	/// </summary>
	public class MacroCollection : CollectionBase
	{
		public MacroCollection()
		{
		}

		/// <summary>
		/// An index at or past Count returns the last token instead of throwing, which lets parsers
		/// read ahead past the end. On an empty list this still throws.
		/// </summary>
		public Token this [int index]
		{	get{if(index>=List.Count)
					return (Token)List[List.Count-1];
				else
					return (Token)List[index];
			}
			set{List[index]=value;}
		}

		public void Add(Token tk)
		{
			List.Add(tk);
		}

		public void Remove(Token tk)
		{
			List.Remove(tk);
		}
		
		public bool Contains(Token tk)
		{
			return List.Contains(tk);
		}

		/// <summary>
		/// Matches by exact, case-sensitive TokenString.
		/// </summary>
		public bool Contains(string str)
		{
			foreach(Token tk in List)
			{
				if(tk.TokenString==str)
				{
					return true;
				}
			}

			return false;
		}

		protected override void OnInsert(int index, object value)
		{
			if(value.GetType() != System.Type.GetType("Vallera.DalmeRio.Token"))
				throw new ArgumentException("value must be of type Vallera.DalmeRio.Token.", "value");
		}
		
		protected override void OnRemove(int index, object value)
		{
			if(value.GetType() !=System.Type.GetType("Vallera.DalmeRio.Token"))
				throw new ArgumentException("value must be of type Vallera.DalmeRio.Token.", "value");
		}
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if(newValue.GetType() !=System.Type.GetType("Vallera.DalmeRio.Token"))
				throw new ArgumentException("newValue must be of type Vallera.DalmeRio.Token.", "newValue");
		}

		protected override void OnValidate(object value)
		{
			if(value.GetType() !=System.Type.GetType("Vallera.DalmeRio.Token"))
				throw new ArgumentException("value must be of type Vallera.DalmeRio.Token.");
		}
	}
}
