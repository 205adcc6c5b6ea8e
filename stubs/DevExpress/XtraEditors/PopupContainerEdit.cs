// Stand-in for DevExpress DevExpress.XtraEditors.PopupContainerEdit, written from this project's callers.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Editor whose dropdown shows Properties.PopupControl under it.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        private ToolStripDropDown dropDown;
        private Control popupParent;
        private Point popupLocation;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        protected override void DoShowPopup()
        {
            PopupContainerControl control = Properties.PopupControl;
            if (control == null || (dropDown != null && dropDown.Visible))
                return;
            popupParent = control.Parent;
            popupLocation = control.Location;
            if (popupParent != null)
                popupParent.Controls.Remove(control);
            control.Visible = true;
            ToolStripControlHost host = new ToolStripControlHost(control);
            host.AutoSize = false;
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.Size = new Size(System.Math.Max(control.Width, Width), control.Height);
            dropDown = new ToolStripDropDown();
            dropDown.Padding = Padding.Empty;
            dropDown.Items.Add(host);
            dropDown.Closed += delegate
            {
                dropDown.Items.Clear();
                control.Visible = false;
                if (popupParent != null)
                {
                    popupParent.Controls.Add(control);
                    control.Location = popupLocation;
                }
                // The popup always closes with the current edit value accepted here, whereas
                // DevExpress asks the QueryResultValue event for the new value.
                OnPopupClosed(EditValue, true);
            };
            dropDown.Show(this, new Point(0, Height));
            OnPopupShown();
        }
    }
}
