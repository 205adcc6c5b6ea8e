// Stand-in for DevExpress DevExpress.XtraBars.BarSubItem, written from this project's callers.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>A sub menu: its links open as a drop-down; Popup fires before it opens.</summary>
    public class BarSubItem : BarItem
    {
        private BarItemLinkCollection _itemLinks = new BarItemLinkCollection();
        private LinksInfo _linksPersistInfo;

        public event EventHandler Popup;

        public BarSubItem()
        {
            _linksPersistInfo = new LinksInfo(_itemLinks);
            _itemLinks.Changed += delegate { Rebuild(); };
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return _itemLinks; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return _linksPersistInfo; }
        }

        /// <summary>Adds a link to the item, and the item to this manager when it has none.</summary>
        public BarItemLink AddItem(BarItem item)
        {
            if (item.Manager == null && Manager != null)
                Manager.Items.Add(item);
            return _itemLinks.Add(item);
        }

        protected internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripDropDownItem strip;
            if (inMenu)
                strip = new ToolStripMenuItem();
            else
                strip = new ToolStripDropDownButton();
            _itemLinks.Fill(strip.DropDownItems, true);
            strip.DropDownOpening += delegate
            {
                if (Popup != null)
                    Popup(this, EventArgs.Empty);
            };
            return strip;
        }

        private void Rebuild()
        {
            foreach (BarItemLink link in Links)
            {
                ToolStripDropDownItem strip = link.StripItem as ToolStripDropDownItem;
                if (strip != null)
                    _itemLinks.Fill(strip.DropDownItems, true);
            }
        }
    }
}
