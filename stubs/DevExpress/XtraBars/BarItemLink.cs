// Stand-in for DevExpress DevExpress.XtraBars.BarItemLink, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>One appearance of a bar item inside a bar, sub menu or popup menu.</summary>
    public class BarItemLink
    {
        private BarItem _item;
        internal BarItemLinkCollection Owner;
        internal bool BeginGroup;
        internal bool Visible = true;
        internal int Width;
        /// <summary>The Windows Forms item that shows this link, while it is built.</summary>
        internal ToolStripItem StripItem;

        internal BarItemLink(BarItem item)
        {
            _item = item;
        }

        public BarItem Item
        {
            get { return _item; }
        }
    }
}
