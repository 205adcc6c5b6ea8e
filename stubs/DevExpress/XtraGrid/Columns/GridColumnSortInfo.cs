// Stand-in for DevExpress DevExpress.XtraGrid.Columns.GridColumnSortInfo, written from this project's callers.
using DevExpress.Data;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column and the order the view sorts its rows by it.</summary>
    public class GridColumnSortInfo
    {
        private GridColumn _column;
        private ColumnSortOrder _sortOrder;

        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            _column = column;
            _sortOrder = sortOrder;
        }

        internal GridColumn Column
        {
            get { return _column; }
        }

        internal ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
        }
    }
}
