// Stand-in for DevExpress DevExpress.XtraEditors.PopupBaseEdit, written from this project's callers.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Button editor with a dropdown, opened by its combo button or by ShowPopup.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupBase();
        }

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)base.Properties; }
        }

        /// <summary>Opens the dropdown unless a QueryPopUp handler cancels.</summary>
        public void ShowPopup()
        {
            if (QueryPopup())
                DoShowPopup();
        }

        protected virtual void DoShowPopup()
        {
        }

        /// <summary>Raises QueryPopUp; false when a handler cancelled the popup.</summary>
        protected bool QueryPopup()
        {
            CancelEventArgs e = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, e);
            return !e.Cancel;
        }

        protected void OnPopupShown()
        {
            Properties.RaisePopup(this, EventArgs.Empty);
        }

        /// <summary>Raises CloseUp (taking its value if accepted) and Closed.</summary>
        protected void OnPopupClosed(object value, bool accept)
        {
            CloseUpEventArgs e = new CloseUpEventArgs(value, accept);
            Properties.RaiseCloseUp(this, e);
            if (e.AcceptValue && !Equals(e.Value, EditValue))
                EditValue = e.Value;
            Properties.RaiseClosed(this, new ClosedEventArgs());
        }

        /// <summary>Passes the dropdown events of an inner combo box on as popup events.</summary>
        protected void HookComboPopup(ComboBox combo)
        {
            combo.DropDown += delegate
            {
                if (!QueryPopup())
                    BeginInvoke(new MethodInvoker(delegate { combo.DroppedDown = false; }));
                else
                    OnPopupShown();
            };
            combo.DropDownClosed += delegate { OnPopupClosed(EditValue, true); };
        }

        protected override void OnEditorButtonClick(EditorButton button)
        {
            if (IsDropDownButton(button))
                ShowPopup();
            else
                base.OnEditorButtonClick(button);
        }
    }
}
