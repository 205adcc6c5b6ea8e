// Stand-in for DevExpress DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection, written from this project's callers.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>The sort columns of a view, first one first; every change sorts the rows again.</summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        internal event EventHandler Changed;

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos)
                Items.Add(info);
            OnChanged();
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
