// Stand-in for DevExpress DevExpress.XtraBars.BarShortcut, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>Keyboard shortcut of a bar item; it is put on the item's menu entries.</summary>
    public class BarShortcut
    {
        private Keys _key;

        public BarShortcut(Keys key)
        {
            _key = key;
        }

        internal Keys Key
        {
            get { return _key; }
        }
    }
}
