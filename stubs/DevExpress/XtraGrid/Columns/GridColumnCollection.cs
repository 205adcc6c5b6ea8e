// Stand-in for DevExpress DevExpress.XtraGrid.Columns.GridColumnCollection, written from this project's callers.
using System;
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>The columns of a view; every change rebuilds the shown columns.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                column.View = _view;
                Items.Add(column);
            }
            _view.ColumnsChanged();
        }

        protected override void InsertItem(int index, GridColumn column)
        {
            column.View = _view;
            base.InsertItem(index, column);
            _view.ColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            _view.ColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
                column.View = null;
            base.ClearItems();
            _view.ColumnsChanged();
        }
    }
}
