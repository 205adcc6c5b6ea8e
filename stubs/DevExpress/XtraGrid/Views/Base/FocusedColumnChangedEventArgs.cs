// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs, written from this project's callers.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The column that got the focus.</summary>
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        private GridColumn _focusedColumn;

        public FocusedColumnChangedEventArgs(GridColumn focusedColumn)
        {
            _focusedColumn = focusedColumn;
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
        }
    }
}
