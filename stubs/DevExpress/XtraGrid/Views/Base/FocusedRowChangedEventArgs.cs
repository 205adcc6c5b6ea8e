// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The row handle that got the focus.</summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        private int _focusedRowHandle;

        public FocusedRowChangedEventArgs(int focusedRowHandle)
        {
            _focusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
        }
    }
}
