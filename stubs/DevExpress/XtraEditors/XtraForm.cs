// Stand-in for DevExpress DevExpress.XtraEditors.XtraForm, written from this project's callers.
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Form whose Appearance sets its font and colours.</summary>
    public class XtraForm : Form
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public XtraForm()
        {
            appearance.Changed += delegate { appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        /// <summary>Painting style of the form; held only.</summary>
        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }
    }
}
