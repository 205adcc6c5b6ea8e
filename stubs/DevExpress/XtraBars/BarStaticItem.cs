// Stand-in for DevExpress DevExpress.XtraBars.BarStaticItem, written from this project's callers.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>A text field of a bar (status bar panel); Spring makes it fill the free width.</summary>
    public class BarStaticItem : BarItem
    {
        private BarStaticItemSize _autoSize;
        private StringAlignment _textAlignment = StringAlignment.Near;
        private int _width;

        public BarStaticItemSize AutoSize
        {
            get { return _autoSize; }
            set { if (_autoSize == value) return; _autoSize = value; Update(); }
        }

        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { if (_textAlignment == value) return; _textAlignment = value; Update(); }
        }

        public int Width
        {
            get { return _width; }
            set { if (_width == value) return; _width = value; Update(); }
        }

        protected internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripStatusLabel label = new ToolStripStatusLabel();
            label.Click += delegate { OnClick(); };
            return label;
        }

        protected internal override void ApplyTo(ToolStripItem strip)
        {
            base.ApplyTo(strip);
            ToolStripStatusLabel label = strip as ToolStripStatusLabel;
            if (label == null)
                return;
            label.Spring = _autoSize == BarStaticItemSize.Spring;
            label.AutoSize = _width <= 0 || label.Spring;
            if (!label.AutoSize)
                label.Width = _width;
            switch (_textAlignment)
            {
                case StringAlignment.Center: label.TextAlign = ContentAlignment.MiddleCenter; break;
                case StringAlignment.Far: label.TextAlign = ContentAlignment.MiddleRight; break;
                default: label.TextAlign = ContentAlignment.MiddleLeft; break;
            }
        }
    }
}
