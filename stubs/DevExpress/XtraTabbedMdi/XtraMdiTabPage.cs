// Stand-in for DevExpress DevExpress.XtraTabbedMdi.XtraMdiTabPage, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>The tab of one MDI child form.</summary>
    public class XtraMdiTabPage
    {
        private readonly XtraTabbedMdiManager manager;
        internal readonly TabPage tab = new TabPage();

        internal XtraMdiTabPage(XtraTabbedMdiManager manager, Form mdiChild)
        {
            this.manager = manager;
            MdiChild = mdiChild;
            tab.Text = mdiChild.Text;
            tab.Tag = this;
        }

        public Form MdiChild { get; private set; }

        /// <summary>Index of the tab's picture in the manager's Images.</summary>
        public int ImageIndex
        {
            get { return tab.ImageIndex; }
            set
            {
                manager.RefreshImages();
                tab.ImageIndex = value;
            }
        }

        public string Text
        {
            get { return tab.Text; }
            set { tab.Text = value; }
        }
    }
}
