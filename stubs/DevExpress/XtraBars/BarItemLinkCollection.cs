// Stand-in for DevExpress DevExpress.XtraBars.BarItemLinkCollection, written from this project's callers.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Links of a bar, sub menu or popup menu. Every change rebuilds the owner's Windows Forms items.</summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal event EventHandler Changed;

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            base.Add(link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink link)
        {
            link.Owner = this;
            link.Item.Links.Add(link);
            base.InsertItem(index, link);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            BarItemLink link = this[index];
            link.Item.Links.Remove(link);
            link.Owner = null;
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveAt(Count - 1);
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>Fills a Windows Forms item list with one item per link, with separators before group starts.</summary>
        internal void Fill(ToolStripItemCollection target, bool inMenu)
        {
            ToolStripItem[] old = new ToolStripItem[target.Count];
            target.CopyTo(old, 0);
            target.Clear();
            foreach (ToolStripItem strip in old)
                strip.Dispose();
            foreach (BarItemLink link in this)
            {
                if (link.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                ToolStripItem strip = link.Item.CreateStripItem(inMenu);
                if (link.Width > 0)
                {
                    strip.AutoSize = false;
                    strip.Width = link.Width;
                }
                link.StripItem = strip;
                link.Item.ApplyTo(strip);
                if (!link.Visible)
                    strip.Available = false;
                target.Add(strip);
            }
        }
    }
}
