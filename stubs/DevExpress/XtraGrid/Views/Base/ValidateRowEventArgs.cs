// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A row that is being committed: its handle and data object.</summary>
    public class ValidateRowEventArgs : EventArgs
    {
        private int _rowHandle;
        private object _row;

        public ValidateRowEventArgs(int rowHandle, object row)
        {
            _rowHandle = rowHandle;
            _row = row;
        }

        public int RowHandle
        {
            get { return _rowHandle; }
        }

        public object Row
        {
            get { return _row; }
        }
    }
}
