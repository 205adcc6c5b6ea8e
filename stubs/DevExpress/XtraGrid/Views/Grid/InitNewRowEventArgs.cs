// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>The new item row, just created, for a handler to fill with defaults.</summary>
    public class InitNewRowEventArgs : EventArgs
    {
        private int _rowHandle;

        public InitNewRowEventArgs(int rowHandle)
        {
            _rowHandle = rowHandle;
        }

        public int RowHandle
        {
            get { return _rowHandle; }
        }
    }
}
