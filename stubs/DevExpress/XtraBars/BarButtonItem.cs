// Stand-in for DevExpress DevExpress.XtraBars.BarButtonItem, written from this project's callers.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>A menu entry or toolbar button; with ButtonStyle Check a click toggles Down.</summary>
    public class BarButtonItem : BarItem
    {
        private bool _down;

        public BarButtonItem()
        {
        }

        /// <summary>Creates the item and adds it to the manager's items.</summary>
        public BarButtonItem(BarManager manager, string caption, int imageIndex)
        {
            Caption = caption;
            ImageIndex = imageIndex;
            manager.Items.Add(this);
        }

        public BarButtonStyle ButtonStyle { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public bool Down
        {
            get { return _down; }
            set { if (_down == value) return; _down = value; Update(); }
        }

        protected internal override void OnClick()
        {
            if (ButtonStyle == BarButtonStyle.Check)
                Down = !Down;
            base.OnClick();
        }

        /// <summary>Tooltips are read from SuperTip when the mouse comes over the item, as its lines may change.</summary>
        protected internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripItem strip = base.CreateStripItem(inMenu);
            strip.MouseEnter += delegate
            {
                if (SuperTip != null && SuperTip.Items.Count > 0)
                    strip.ToolTipText = SuperTip.ToString();
            };
            return strip;
        }

        protected internal override void ApplyTo(ToolStripItem strip)
        {
            base.ApplyTo(strip);
            ToolStripMenuItem menuItem = strip as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.Checked = _down;
            ToolStripButton button = strip as ToolStripButton;
            if (button != null)
                button.Checked = _down;
        }
    }
}
