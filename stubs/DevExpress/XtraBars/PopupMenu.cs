// Stand-in for DevExpress DevExpress.XtraBars.PopupMenu, written from this project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A context menu made of bar item links, shown as a ContextMenuStrip. Before it opens,
    /// BeforePopup may cancel it; the entries are then rebuilt and Popup fires.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private BarItemLinkCollection _itemLinks = new BarItemLinkCollection();
        private LinksInfo _linksPersistInfo;
        private ContextMenuStrip _strip;

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;

        public PopupMenu()
        {
            _linksPersistInfo = new LinksInfo(_itemLinks);
        }

        public PopupMenu(IContainer container) : this()
        {
            container.Add(this);
        }

        public string Name { get; set; }
        /// <summary>
        /// Manager is only stored and never read here, so the menu opens without any BarManager. In
        /// DevExpress, a popup menu is shown through the manager assigned to this property.
        /// </summary>
        public BarManager Manager { get; set; }

        public LinksInfo LinksPersistInfo
        {
            get { return _linksPersistInfo; }
        }

        internal ContextMenuStrip Strip
        {
            get
            {
                if (_strip == null)
                {
                    _strip = new ContextMenuStrip();
                    _strip.Items.Add(new ToolStripSeparator());
                    _strip.Opening += Strip_Opening;
                }
                return _strip;
            }
        }

        /// <summary>Opens the menu at a screen point.</summary>
        public void ShowPopup(Point point)
        {
            Strip.Show(point);
        }

        private void Strip_Opening(object sender, CancelEventArgs e)
        {
            CancelEventArgs before = new CancelEventArgs();
            if (BeforePopup != null)
                BeforePopup(this, before);
            if (before.Cancel)
            {
                e.Cancel = true;
                return;
            }
            _itemLinks.Fill(_strip.Items, true);
            if (Popup != null)
                Popup(this, EventArgs.Empty);
            bool any = false;
            foreach (ToolStripItem item in _strip.Items)
                any |= item.Available && !(item is ToolStripSeparator);
            e.Cancel = !any;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
