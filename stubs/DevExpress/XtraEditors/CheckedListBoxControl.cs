// Stand-in for DevExpress DevExpress.XtraEditors.CheckedListBoxControl, written from this project's callers.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>Checked list box whose ItemCheck is raised after an item's check state has changed, also for SetItemChecked.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        private bool setting;

        public new event Controls.ItemCheckEventHandler ItemCheck;

        public int ItemCount
        {
            get { return Items.Count; }
        }

        public new void SetItemChecked(int index, bool value)
        {
            if (GetItemChecked(index) == value)
                return;
            setting = true;
            try
            {
                base.SetItemChecked(index, value);
            }
            finally
            {
                setting = false;
            }
            RaiseItemCheck(index);
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (setting || !IsHandleCreated)
                return;
            int index = ice.Index;
            // A user's click is reported later, through BeginInvoke, and nothing is reported
            // before the handle exists. DevExpress raises ItemCheck right after the state changes.
            BeginInvoke(new MethodInvoker(delegate { RaiseItemCheck(index); }));
        }

        private void RaiseItemCheck(int index)
        {
            if (ItemCheck != null && index < Items.Count)
                ItemCheck(this, new Controls.ItemCheckEventArgs(index, GetItemCheckState(index)));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
