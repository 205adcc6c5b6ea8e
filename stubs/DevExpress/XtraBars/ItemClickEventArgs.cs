// Stand-in for DevExpress DevExpress.XtraBars.ItemClickEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraBars
{
    /// <summary>Names the bar item that was clicked.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        private BarItem _item;

        public ItemClickEventArgs(BarItem item)
        {
            _item = item;
        }

        public BarItem Item
        {
            get { return _item; }
        }
    }
}
