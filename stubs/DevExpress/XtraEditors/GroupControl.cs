// Stand-in for DevExpress DevExpress.XtraEditors.GroupControl, written from this project's callers.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>Captioned group box whose Appearance sets its colours and font.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public GroupControl()
        {
            appearance.Changed += delegate { appearance.ApplyTo(this); };
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
