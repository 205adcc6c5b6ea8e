/*
 * Typed list of LngItem objects built on CollectionBase. The public members forward to the base
 * List. The OnValidate, OnInsert, OnRemove and OnSet hooks throw ArgumentException for any value
 * whose runtime type is not exactly LngItem.
 */
using System;
using System.Collections;

using Vallera;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000
{
	public class LngArray: CollectionBase {
		public LngArray() {}
		
		public LngItem this[int index]	
		{
			get { return ((LngItem)List[index]);}
			set { List[index] = value;}
		}

		public int Add(LngItem value) { return List.Add(value);}
		
		public int IndexOf(LngItem value) { return List.IndexOf(value);}
		
		public void Insert(int index, LngItem value) { List.Insert(index, value);}
		
		public void Remove(LngItem value) { List.Remove(value); }
		
		public bool Contains(LngItem value) { return List.Contains(value); }
		
		protected override void OnInsert(int index, Object value)
		{
			// The types are compared for exact equality, so an instance of a class derived from
			// LngItem is rejected as well.
			if (value.GetType() != System.Type.GetType("Vallera.DalmeRio.Project.F7000.LngItem"))
				throw new ArgumentException("value must be of type LngItem.", "value");
		}
		
		protected override void OnRemove(int index, Object value)
		{
			if (value.GetType() != System.Type.GetType("Vallera.DalmeRio.Project.F7000.LngItem"))
				throw new ArgumentException("value must be of type LngItem.", "value");
		}

		protected override void OnSet(int index, Object oldValue, Object newValue)
		{
			if (newValue.GetType() != System.Type.GetType("Vallera.DalmeRio.Project.F7000.LngItem"))
				throw new ArgumentException("newValue must be of type LngItem.", "newValue");
		}
		
		/// <summary>
		/// CollectionBase calls OnValidate before OnInsert, OnRemove and OnSet, so this is the
		/// first check a value meets.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			if (value.GetType() != System.Type.GetType("Vallera.DalmeRio.Project.F7000.LngItem"))       
				throw new System.ArgumentException("value must be of type LngItem.");
		}
	}
}
