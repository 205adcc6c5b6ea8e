// Stand-in for DevExpress DevExpress.XtraBars.Bar, written from this project's callers.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A toolbar, the main menu or the status bar of a BarManager. It is shown as a ToolStrip,
    /// MenuStrip or StatusStrip inside the BarDockControl of its DockStyle side.
    /// </summary>
    public class Bar
    {
        private BarItemLinkCollection _itemLinks = new BarItemLinkCollection();
        private LinksInfo _linksPersistInfo;
        private BarOptions _optionsBar = new BarOptions();
        private string _text = "";
        private bool _visible = true;
        private int _offset;
        internal BarManager Manager;
        internal ToolStrip Strip;

        public Bar()
        {
            _linksPersistInfo = new LinksInfo(_itemLinks);
            _itemLinks.Changed += delegate
            {
                if (Strip != null)
                    _itemLinks.Fill(Strip.Items, Strip is MenuStrip);
            };
        }

        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public Point FloatLocation { get; set; }

        public BarOptions OptionsBar
        {
            get { return _optionsBar; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return _linksPersistInfo; }
        }

        internal BarItemLinkCollection ItemLinks
        {
            get { return _itemLinks; }
        }

        /// <summary>Left edge of the bar in its row, in pixels; the bar is kept inside the row.</summary>
        public int Offset
        {
            get { return _offset; }
            set { if (_offset == value) return; _offset = value; Relayout(); }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value == null ? "" : value;
                if (Strip != null)
                    Strip.Text = _text;
            }
        }

        internal bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value)
                    return;
                _visible = value;
                if (Strip != null)
                    Strip.Visible = value;
                Relayout();
            }
        }

        /// <summary>Creates the Windows Forms strip of the bar with one item per link.</summary>
        internal ToolStrip CreateStrip(bool mainMenu, bool statusBar)
        {
            if (mainMenu)
                Strip = new MenuStrip();
            else if (statusBar)
                Strip = new StatusStrip();
            else
                Strip = new ToolStrip();
            Strip.Dock = System.Windows.Forms.DockStyle.None;
            Strip.AutoSize = false;
            Strip.GripStyle = ToolStripGripStyle.Hidden;
            Strip.Text = _text;
            Strip.Visible = _visible;
            _itemLinks.Fill(Strip.Items, mainMenu);
            return Strip;
        }

        private void Relayout()
        {
            if (Strip != null && Strip.Parent != null)
                Strip.Parent.PerformLayout();
        }
    }
}
