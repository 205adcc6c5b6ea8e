// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemPopupBase, written from this project's callers.
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings and popup events of an editor with a dropdown.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CancelEventHandler QueryPopUp;

        public event EventHandler Popup;

        public event CloseUpEventHandler CloseUp;

        public event ClosedEventHandler Closed;

        internal void RaiseQueryPopUp(object sender, CancelEventArgs e)
        {
            if (QueryPopUp != null)
                QueryPopUp(sender, e);
        }

        internal void RaisePopup(object sender, EventArgs e)
        {
            if (Popup != null)
                Popup(sender, e);
        }

        internal void RaiseCloseUp(object sender, CloseUpEventArgs e)
        {
            if (CloseUp != null)
                CloseUp(sender, e);
        }

        internal void RaiseClosed(object sender, ClosedEventArgs e)
        {
            if (Closed != null)
                Closed(sender, e);
        }
    }
}
