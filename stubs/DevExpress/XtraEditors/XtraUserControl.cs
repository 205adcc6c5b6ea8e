// Stand-in for DevExpress DevExpress.XtraEditors.XtraUserControl, written from this project's callers.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>User control whose Appearance sets its font and colours.</summary>
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public XtraUserControl()
        {
            appearance.Changed += delegate { appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }
    }
}
