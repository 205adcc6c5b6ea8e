/*
 * Keeps analog alarm definitions in two stores: the CollectionBase list, for ordered enumeration,
 * and a Hashtable keyed by each definition's Index Guid, for lookup. Add, Remove and Clear update
 * both stores together. The indexer setter copies into the stored object rather than replacing it.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Analog alarm definitions kept both in order (InnerList) and by Guid (_table).
	/// </summary>
	public class AnalogyTable : CollectionBase{

		#region Private Variables
		private Hashtable _table = new Hashtable();
		#endregion

		public AnalogyTable()
		{
		}
		public AnalogyAlarmDefine this[Guid index]
		{
			get
			{
				return (AnalogyAlarmDefine)_table[index];
			}
			set
			{
				if(value == null || _table[index] == null ) return;
				// Add puts the same object into both stores, so both AssignTo calls normally write
				// into one instance. A null value or an unknown Guid is ignored.
				value.AssignTo((AnalogyAlarmDefine)InnerList[InnerList.IndexOf(_table[index])]);
				value.AssignTo((AnalogyAlarmDefine)_table[index]);
			}
		}
		public void Add(AnalogyAlarmDefine source)
		{
			InnerList.Add(source);
			// A duplicate Index makes Hashtable.Add throw an ArgumentException.
			_table.Add(source.Index,source);
		}
		public void Remove(Guid index)
		{
			if(this[index] == null)return;
			InnerList.Remove(this[index]);
			_table.Remove(index);
		}
		public AnalogyAlarmDefine[] ToArray()
		{
			return (AnalogyAlarmDefine[])InnerList.ToArray (typeof(AnalogyAlarmDefine));
		}
		public bool Contains (Guid index)
		{
			if(this[index] == null) return false;
			return true;
		}
		/// <summary>
		/// Clearing the Guid table too stops lookups from returning definitions that are no longer
		/// in the list.
		/// </summary>
		protected override void OnClear()
		{
			_table.Clear();
			base.OnClear ();
		}
	}
}
