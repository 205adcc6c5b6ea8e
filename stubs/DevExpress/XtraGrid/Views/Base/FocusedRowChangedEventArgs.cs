// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The row handles that lost and got the focus.</summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        private int _prevFocusedRowHandle;
        private int _focusedRowHandle;

        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            _prevFocusedRowHandle = prevFocusedRowHandle;
            _focusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle
        {
            get { return _prevFocusedRowHandle; }
        }

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
        }
    }
}
