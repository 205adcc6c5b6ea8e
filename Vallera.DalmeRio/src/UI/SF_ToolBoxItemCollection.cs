/*
 * A typed list of tool box items owned by one catalog. Add, Insert and Remove set each item's
 * Container. They also notify the catalog's tool box so labels are created or disposed, but only
 * when the catalog and its ToolBox are both non-null. Items added before that get their labels
 * later, when Insert_Catalog loops over Items. Clear reaches the tool box through OnClear.
 */
using System;

namespace Vallera.DalmeRio.UI
{

	public class SF_ToolBoxItemCollection : System.Collections.CollectionBase
	{
		SF_ToolBoxCatalog _Catalog;		
		public SF_ToolBoxItemCollection(SF_ToolBoxCatalog catalog)
		{
			_Catalog = catalog;
		}
		public SF_ToolBoxItem this[int index]
		{
			get
			{
				return (SF_ToolBoxItem)this.List[index];
			}
			set
			{
				// Assigning by index bypasses Container and the tool box notification.
				this.List[index] = value;
			}
		}
		public int Add(SF_ToolBoxItem value)
		{
			int index = this.List.Add(value);
			value.Container = this;
			if(_Catalog != null && _Catalog.ToolBox != null)
			{
				_Catalog.ToolBox.Internal_OnInsertItem(value);
			}
			return index;
		}
		public int IndexOf(SF_ToolBoxItem value)
		{
			return this.List.IndexOf(value);
		}
		public void Insert(int index, SF_ToolBoxItem value)
		{
			this.List.Insert(index, value);
			value.Container = this;
			if(_Catalog != null && _Catalog.ToolBox != null)
			{
				_Catalog.ToolBox.Internal_OnInsertItem(value);
			}
		}
		public void Remove(SF_ToolBoxItem value)
		{
			// The item is removed from the list before the tool box is told, so Remove_Item picks
			// its new selection from the remaining items.
			this.List.Remove(value);
			if(_Catalog != null && _Catalog.ToolBox != null)
			{
				_Catalog.ToolBox.Internal_OnRemoveItem(value);
			}
			value.Container = null;
		}
		public bool Contains(SF_ToolBoxItem value)
		{
			return this.List.Contains(value);
		}

		#region "Collection类成员"
		
		protected override void OnInsert(int index, object value)
		{}

		protected override void OnRemove(int index, object value)
		{}
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			
		}
		protected override void OnValidate(object value)
		{
			// The runtime type must match exactly, so a subclass of SF_ToolBoxItem throws
			// ArgumentException.
			if (value.GetType() != System.Type.GetType("Vallera.DalmeRio.UI.SF_ToolBoxItem"))
			{
				throw new ArgumentException("value must be of type Vallera.DalmeRio.UI.SF_ToolBoxItem.", "value");
			}
		}
		internal SF_ToolBoxCatalog Catalog
		{
			get
			{
				return _Catalog;
			}
		}

		protected override void OnClear()
		{
			if(_Catalog != null)
			{
				if(_Catalog.ToolBox != null)
				{
					_Catalog.ToolBox.Internal_OnClearItem(_Catalog);
				}
			}
			base.OnClear();
		}

		#endregion
	}

}
