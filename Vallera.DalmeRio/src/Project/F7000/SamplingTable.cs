/*
 * Keeps SamplingStructure objects in three parallel stores: the base list for order, a Hashtable
 * keyed by each item's Index Guid, and _name, which holds each item's Name at the same position as
 * the item in the list. Add, Remove, the indexer setter, Sort and OnClear keep _name aligned with
 * the list, and ContainsName depends on that alignment.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Project.F7000
{
	public class SamplingTable : System.Collections.CollectionBase {

		private Hashtable _table = new Hashtable();
		private ArrayList _name  = new ArrayList ();
		public SamplingTable()
		{ 
		}
		public SamplingStructure this[System.Guid index]
		{
			get
			{
				return (SamplingStructure)_table[index];
			}
			set
			{
				if(value == null || _table[index] == null )return;
				int i = InnerList.IndexOf(_table[index]);
				value.AssignTo((SamplingStructure)_table[index]);
				value.AssignTo((SamplingStructure)InnerList[i]);
				// After value is copied into the stored object, the name at the same position is
				// updated so a renamed item is found by its new name.
				_name[i] = value.Name;
			}
		}
		public void Add(SamplingStructure source)
		{
			InnerList.Add(source);
			_table.Add(source.Index,source);
			_name.Add (source.Name);
		}
		public void Remove(Guid index)
		{
			if(this[index] == null)return;
			// The name is removed at the item's list position before the item itself, while that
			// position is still valid.
			_name.RemoveAt(InnerList.IndexOf(this[index]));
			InnerList.Remove(this[index]);
			_table.Remove(index);
		}
		public SamplingStructure[] ToArray()
		{
			return (SamplingStructure[])InnerList.ToArray (typeof(SamplingStructure));
		}

		public void Sort()
		{
			// Reorders InnerList, then rebuilds _name so its positions match InnerList again.
			InnerList.Sort (new SortCompare());
			_name.Clear();
			foreach(SamplingStructure item in InnerList)
			{
				_name.Add(item.Name);
			}
		}

		public Boolean ContainsName(string source)
		{
			return _name.Contains(source);
		}
		/// <summary>
		/// Reports a clash only with a different item. If the first item with this name has the
		/// given Guid, for example an item keeping its own name, the result is false.
		/// </summary>
		public Boolean ContainsName(string source,Guid CompareTag)
		{
			if(!_name.Contains(source)) return false;
			SamplingStructure ss = InnerList[_name.IndexOf(source)] as SamplingStructure;
			if(ss.Index == CompareTag) return false;
			return true;
		}
		protected override void OnClear()
		{
			_table.Clear();
			_name.Clear();
			base.OnClear ();
		}
	}
}
