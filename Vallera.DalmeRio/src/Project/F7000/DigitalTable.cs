/*
 * Stores DigitalAlarmDefine objects both in the base list, which keeps their order for ToArray,
 * and in a Hashtable keyed by each item's Index Guid for lookup. Add and Remove update both
 * stores, and OnClear empties the Hashtable when the list is cleared.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Project.F7000
{
	public class DigitalTable : CollectionBase{

		#region Private Variables
		private Hashtable _table = new Hashtable();
		#endregion

		public DigitalTable()
		{
		}
		public DigitalAlarmDefine this[Guid index]
		{
			get
			{
				return (DigitalAlarmDefine)_table[index];
			}
			set
			{
				// An unknown Guid or a null value is ignored; otherwise AssignTo copies value's
				// contents into the stored entry instead of replacing it.
				if(value == null || _table[index] == null ) return;
				value.AssignTo((DigitalAlarmDefine)InnerList[InnerList.IndexOf(_table[index])]);
				value.AssignTo((DigitalAlarmDefine)_table[index]);
			}
		}
		public void Add(DigitalAlarmDefine source)
		{
			InnerList.Add(source);
			_table.Add(source.Index,source);
		}
		public void Remove(Guid index)
		{
			if(this[index] == null)return;
			InnerList.Remove(this[index]);
			_table.Remove(index);
		}
		public DigitalAlarmDefine[] ToArray()
		{
			return (DigitalAlarmDefine[])InnerList.ToArray (typeof(DigitalAlarmDefine));
		}
		public bool Contains (Guid index)
		{
			if(this[index] == null) return false;
			return true;
		}
		protected override void OnClear()
		{
			_table.Clear();
			base.OnClear ();
		}
	}
}
