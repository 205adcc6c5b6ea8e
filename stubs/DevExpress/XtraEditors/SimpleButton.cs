// Stand-in for DevExpress DevExpress.XtraEditors.SimpleButton, written from this project's callers.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Push button with an Appearance and a tooltip text.</summary>
    public class SimpleButton : Button
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
        private string toolTipText = "";

        public SimpleButton()
        {
            appearance.Changed += delegate { appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        /// <summary>Text shown when the mouse rests on the button.</summary>
        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value ?? "";
                toolTip.SetToolTip(this, toolTipText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
