/*
 * Stores the compiled lines of a macro as a list of TokenLine objects. The four CollectionBase
 * hooks admit an element only when its runtime type is exactly one of nine types resolved by name
 * with Type.GetType. A subclass outside that list is therefore refused with ArgumentException even
 * though it derives from TokenLine.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// MacroLines 的摘要描述。
	/// </summary>
	public class MacroLines:CollectionBase
	{
		public MacroLines()
		{
		}
		/// <summary>
		/// Casts on read; the hooks admit only the listed types, all of which the cast accepts.
		/// </summary>
		public TokenLine this[int index]
		{
			get
			{
				return (TokenLine)List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		/// <summary>
		/// CollectionBase runs OnValidate and then OnInsert before the element is stored, so a
		/// refused type never enters the list.
		/// </summary>
		public void Add(TokenLine tk)
		{
			List.Add(tk);
		}

		public void Remove(TokenLine tk)
		{
			List.Remove(tk);
		}

		public bool Contains(TokenLine tk)
		{
			return List.Contains(tk);
		}

		/// <summary>
		/// Each of the nine names is namespace-qualified without an assembly, which Type.GetType
		/// resolves in the calling assembly or mscorlib. A name that does not resolve yields null,
		/// so no type can match it. A new line type has to be added to all four hooks.
		/// </summary>
		protected override void OnInsert( int index, Object value )
		{
			if(value.GetType() != System.Type.GetType("Vallera.DalmeRio.TokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.ForTokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.NextTokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.IFTokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseifTokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseTokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.EndifTokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.BeginTokenLine") &&
			value.GetType() != System.Type.GetType("Vallera.DalmeRio.EndTokenLine")){
                throw new ArgumentException( "value must be of type Vallera.DalmeRio.TokenLine.",
                   "value" );
			}
		}
		/// <summary>
		/// Same type check as on insertion, applied before an element leaves the list.
		/// </summary>
		protected override void OnRemove( int index, Object value )
		{
            if(value.GetType() != System.Type.GetType("Vallera.DalmeRio.TokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.ForTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.NextTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.IFTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseifTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.EndifTokenLine") && 
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.BeginTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.EndTokenLine")){
                throw new ArgumentException( "value must be of type Vallera.DalmeRio.TokenLine.", "value" );
            }
		}
		/// <summary>
		/// When an element is replaced through the indexer only the new value is checked; the old
		/// one is not inspected here.
		/// </summary>
		protected override void OnSet( int index, Object oldValue, Object newValue )
		{
            if(newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.TokenLine") &&
    			newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.ForTokenLine") &&
				newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.NextTokenLine") &&
				newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.IFTokenLine") &&
				newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseifTokenLine") &&
				newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseTokenLine") &&
				newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.EndifTokenLine") &&
				newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.BeginTokenLine") &&
				newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.EndTokenLine")){
                throw new ArgumentException( "newValue must be of type Vallera.DalmeRio.TokenLine.",
                   "newValue");
            }
			
		}
		/// <summary>
		/// CollectionBase calls this before every add, insert, set and remove, so each element
		/// passes this check as well as the more specific hook.
		/// </summary>
		protected override void OnValidate( Object value )
		{
            if(value.GetType() != System.Type.GetType("Vallera.DalmeRio.TokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.ForTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.NextTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.IFTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseifTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.ElseTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.EndifTokenLine") && 
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.BeginTokenLine") &&
				value.GetType() != System.Type.GetType("Vallera.DalmeRio.EndTokenLine")){
                throw new ArgumentException( "value must be of type Vallera.DalmeRio.TokenLine." );
            }
		}
	}
}
