// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs, written from this project's callers.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The columns that lost and got the focus.</summary>
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        private GridColumn _prevFocusedColumn;
        private GridColumn _focusedColumn;

        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            _prevFocusedColumn = prevFocusedColumn;
            _focusedColumn = focusedColumn;
        }

        public GridColumn PrevFocusedColumn
        {
            get { return _prevFocusedColumn; }
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
        }
    }
}
