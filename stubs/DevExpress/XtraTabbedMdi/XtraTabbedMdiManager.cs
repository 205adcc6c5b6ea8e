// Stand-in for DevExpress DevExpress.XtraTabbedMdi.XtraTabbedMdiManager, written from this project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>
    /// Shows the MDI children of MdiParent maximized, with a strip of tabs (one per child) docked at
    /// the top of the parent; choosing a tab activates its child.
    /// </summary>
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        private Form mdiParent;
        private TabControl strip;
        private bool selecting;

        public XtraTabbedMdiManager()
        {
        }

        public XtraTabbedMdiManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Look settings shared with the bars; held only.</summary>
        public BarAndDockingController Controller { get; set; }

        /// <summary>An ImageCollection or ImageList with the tab pictures.</summary>
        public object Images { get; set; }

        public event MdiTabPageEventHandler PageAdded;

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value)
                    return;
                if (mdiParent != null)
                    Detach();
                mdiParent = value;
                if (mdiParent != null)
                    Attach();
            }
        }

        private void Attach()
        {
            strip = new TabControl();
            strip.Dock = DockStyle.Top;
            strip.Height = strip.Font.Height + 12;
            strip.SelectedIndexChanged += OnStripSelectedIndexChanged;
            mdiParent.Controls.Add(strip);
            mdiParent.MdiChildActivate += OnMdiChildActivate;
            foreach (Form child in mdiParent.MdiChildren)
                AddPage(child);
            OnMdiChildActivate(mdiParent, EventArgs.Empty);
        }

        private void Detach()
        {
            mdiParent.MdiChildActivate -= OnMdiChildActivate;
            foreach (TabPage tab in strip.TabPages)
                ((XtraMdiTabPage)tab.Tag).MdiChild.FormClosed -= OnChildClosed;
            mdiParent.Controls.Remove(strip);
            strip.Dispose();
            strip = null;
        }

        private TabPage FindTab(Form child)
        {
            foreach (TabPage tab in strip.TabPages)
                if (((XtraMdiTabPage)tab.Tag).MdiChild == child)
                    return tab;
            return null;
        }

        private void AddPage(Form child)
        {
            XtraMdiTabPage page = new XtraMdiTabPage(this, child);
            strip.TabPages.Add(page.tab);
            child.FormClosed += OnChildClosed;
            child.TextChanged += delegate { page.Text = child.Text; };
            child.WindowState = FormWindowState.Maximized;
            if (PageAdded != null)
                PageAdded(this, new MdiTabPageEventArgs(page));
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            Form child = mdiParent.ActiveMdiChild;
            if (child == null || strip == null)
                return;
            TabPage tab = FindTab(child);
            if (tab == null)
            {
                AddPage(child);
                tab = FindTab(child);
            }
            selecting = true;
            strip.SelectedTab = tab;
            selecting = false;
        }

        private void OnChildClosed(object sender, FormClosedEventArgs e)
        {
            Form child = (Form)sender;
            child.FormClosed -= OnChildClosed;
            if (strip == null)
                return;
            TabPage tab = FindTab(child);
            if (tab != null)
            {
                selecting = true;
                strip.TabPages.Remove(tab);
                selecting = false;
            }
        }

        private void OnStripSelectedIndexChanged(object sender, EventArgs e)
        {
            if (selecting || strip.SelectedTab == null)
                return;
            Form child = ((XtraMdiTabPage)strip.SelectedTab.Tag).MdiChild;
            child.WindowState = FormWindowState.Maximized;
            child.Activate();
        }

        /// <summary>Gives the tab strip the pictures of Images.</summary>
        internal void RefreshImages()
        {
            if (strip == null)
                return;
            ImageList list = Images as ImageList;
            ImageCollection collection = Images as ImageCollection;
            if (list == null && collection != null)
            {
                list = strip.ImageList ?? new ImageList();
                list.ImageSize = collection.ImageSize;
                list.ColorDepth = ColorDepth.Depth32Bit;
                list.Images.Clear();
                foreach (Image image in collection.Images)
                    list.Images.Add(image);
            }
            strip.ImageList = list;
        }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so nothing is deferred between them; in
        /// DevExpress, they bracket the designer's initialization of the manager.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
