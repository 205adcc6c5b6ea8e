// Stand-in for DevExpress DevExpress.XtraBars.BarDockControl, written from this project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// The strip area on one side of the form that holds the bars docked there, row by row
    /// (DockRow) and left to right (DockCol, Offset). It sizes itself to its bars.
    /// </summary>
    public class BarDockControl : Control
    {
        internal readonly List<Bar> Bars = new List<Bar>();
        private bool _inLayout;

        public BarDockControl()
        {
            TabStop = false;
        }

        internal void AddBar(Bar bar, ToolStrip strip)
        {
            Bars.Add(bar);
            Controls.Add(strip);
            // items added later (the MDI child's window menu items of a MenuStrip) widen the bar
            strip.ItemAdded += delegate { PerformLayout(); };
            PerformLayout();
        }

        /// <summary>Size a strip needs for its shown items (measured item by item).</summary>
        private static Size StripSize(ToolStrip strip, bool vertical)
        {
            int length = 4, thick = 0;
            foreach (ToolStripItem item in strip.Items)
            {
                if (!item.Available)
                    continue;
                Size size = item.GetPreferredSize(Size.Empty);
                length += (vertical ? size.Height + item.Margin.Vertical : size.Width + item.Margin.Horizontal);
                thick = Math.Max(thick, vertical ? size.Width + item.Margin.Horizontal : size.Height + item.Margin.Vertical);
            }
            thick = Math.Max(thick, 20) + (vertical ? strip.Padding.Horizontal : strip.Padding.Vertical);
            length += vertical ? strip.Padding.Vertical : strip.Padding.Horizontal;
            return vertical ? new Size(thick, length) : new Size(length, thick);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_inLayout)
                return;
            _inLayout = true;
            try
            {
                List<Bar> shown = Bars.FindAll(delegate(Bar b) { return b.Strip != null && b.Visible; });
                shown.Sort(delegate(Bar a, Bar b)
                {
                    int c = a.DockRow.CompareTo(b.DockRow);
                    return c != 0 ? c : a.DockCol.CompareTo(b.DockCol);
                });
                bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
                int pos = 0, across = 0, rowSize = 0, row = int.MinValue;
                int length = vertical ? Height : Width;
                foreach (Bar bar in shown)
                {
                    ToolStrip strip = bar.Strip;
                    if (bar.DockRow != row || bar.OptionsBar.UseWholeRow || across > 0 && across >= length)
                    {
                        pos += rowSize;
                        rowSize = 0;
                        across = 0;
                        row = bar.DockRow;
                    }
                    if (vertical)
                        strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                    Size pref = StripSize(strip, vertical);
                    int size = vertical ? pref.Height : pref.Width;
                    int thick = vertical ? pref.Width : pref.Height;
                    if (bar.OptionsBar.UseWholeRow)
                        size = length;
                    int start = Math.Max(across, Math.Min(bar.Offset, length - size));
                    // a bar longer than the rest of its row is cut there; its strip's overflow button shows the rest
                    size = Math.Min(size, length - start);
                    if (vertical)
                        strip.SetBounds(pos, start, thick, size);
                    else
                        strip.SetBounds(start, pos, size, thick);
                    across = start + size;
                    rowSize = Math.Max(rowSize, thick);
                    if (bar.OptionsBar.UseWholeRow)
                        across = length;
                }
                pos += rowSize;
                if (vertical)
                    Width = pos;
                else
                    Height = pos;
            }
            finally
            {
                _inLayout = false;
            }
        }
    }
}
