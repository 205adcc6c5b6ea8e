// Stand-in for DevExpress DevExpress.XtraBars.BarManagerItems, written from this project's callers.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    /// <summary>Items of a BarManager. Removing an item also removes all its links.</summary>
    public class BarManagerItems : Collection<BarItem>
    {
        private BarManager _manager;

        internal BarManagerItems(BarManager manager)
        {
            _manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.SetManager(_manager);
        }

        protected override void RemoveItem(int index)
        {
            BarItem item = this[index];
            base.RemoveItem(index);
            foreach (BarItemLink link in item.Links.ToArray())
            {
                if (link.Owner != null)
                    link.Owner.Remove(link);
            }
            item.SetManager(null);
        }
    }
}
