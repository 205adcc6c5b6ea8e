// Stand-in for DevExpress DevExpress.Utils.Menu.DXMenuItem, written from this project's callers.
using System;

namespace DevExpress.Utils.Menu
{
    /// <summary>One command of a context menu that a control builds.</summary>
    public class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption)
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click) : this(caption)
        {
            if (click != null)
                Click += click;
        }

        public string Caption { get; set; }

        public bool Enabled { get; set; } = true;

        public event EventHandler Click;

        /// <summary>Raises Click, as the menu does when the item is chosen.</summary>
        internal void OnClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
