// Stand-in for DevExpress DevExpress.XtraGrid.ViewFocusEventArgs, written from this project's callers.
using System;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>Names the view that now has the focus.</summary>
    public class ViewFocusEventArgs : EventArgs
    {
        private BaseView _view;

        public ViewFocusEventArgs(BaseView view)
        {
            _view = view;
        }

        public BaseView View
        {
            get { return _view; }
        }
    }
}
