// Stand-in for DevExpress DevExpress.XtraBars.Docking.AutoHideContainer, written from this project's callers.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// A strip on one side of the form with a tab for each auto-hidden dock panel. Clicking a tab
    /// unfolds its panel beside the strip; clicking it again folds the panel away.
    /// </summary>
    public class AutoHideContainer : Control
    {
        private const int StripSize = 22;
        private DockPanel _expanded;
        private readonly List<KeyValuePair<Rectangle, DockPanel>> _tabs = new List<KeyValuePair<Rectangle, DockPanel>>();

        public AutoHideContainer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private bool Vertical
        {
            get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
        }

        /// <summary>Folds a panel away (or unfolds it) and lays the strip out again.</summary>
        internal void SetExpanded(DockPanel panel)
        {
            _expanded = panel;
            PerformLayout();
            Invalidate();
        }

        internal void UpdatePanels()
        {
            if (_expanded != null && (_expanded.Parent != this || _expanded.Visibility != DockVisibility.AutoHide))
                _expanded = null;
            PerformLayout();
            Invalidate();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            UpdatePanels();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int extra = 0;
            bool any = false;
            foreach (Control control in Controls)
            {
                DockPanel panel = control as DockPanel;
                if (panel == null)
                    continue;
                any |= panel.Visibility == DockVisibility.AutoHide;
                bool show = panel == _expanded;
                panel.Visible = show;
                if (!show)
                    continue;
                extra = Vertical ? panel.Width : panel.Height;
                switch (Dock)
                {
                    case DockStyle.Bottom: panel.SetBounds(0, 0, Width, extra); break;
                    case DockStyle.Top: panel.SetBounds(0, StripSize, Width, extra); break;
                    case DockStyle.Left: panel.SetBounds(StripSize, 0, extra, Height); break;
                    default: panel.SetBounds(0, 0, extra, Height); break;
                }
            }
            // An empty strip takes no room.
            int size = any ? StripSize + extra : 0;
            if (Vertical)
                Width = size;
            else
                Height = size;
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _tabs.Clear();
            int pos = 2;
            foreach (Control control in Controls)
            {
                DockPanel panel = control as DockPanel;
                if (panel == null || panel.Visibility != DockVisibility.AutoHide)
                    continue;
                int length = TextRenderer.MeasureText(panel.Text, Font).Width + 12;
                Rectangle tab;
                switch (Dock)
                {
                    case DockStyle.Bottom: tab = new Rectangle(pos, Height - StripSize, length, StripSize - 2); break;
                    case DockStyle.Top: tab = new Rectangle(pos, 2, length, StripSize - 2); break;
                    case DockStyle.Left: tab = new Rectangle(2, pos, StripSize - 2, length); break;
                    default: tab = new Rectangle(Width - StripSize, pos, StripSize - 2, length); break;
                }
                _tabs.Add(new KeyValuePair<Rectangle, DockPanel>(tab, panel));
                e.Graphics.FillRectangle(panel == _expanded ? SystemBrushes.ControlLightLight : SystemBrushes.ControlLight, tab);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab);
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                if (Vertical)
                {
                    using (StringFormat format = new StringFormat(StringFormatFlags.DirectionVertical))
                        e.Graphics.DrawString(panel.Text, Font, SystemBrushes.ControlText, tab, format);
                }
                else
                    TextRenderer.DrawText(e.Graphics, panel.Text, Font, tab, ForeColor, flags);
                pos += length + 2;
            }
        }

        /// <summary>
        /// Panels here unfold only on a tab click and stay open until the tab is clicked again,
        /// with no slide animation; in DevExpress an auto-hidden panel slides out beside its strip
        /// and folds back once focus moves away from it.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (KeyValuePair<Rectangle, DockPanel> tab in _tabs)
            {
                if (tab.Key.Contains(e.Location))
                {
                    SetExpanded(_expanded == tab.Value ? null : tab.Value);
                    if (_expanded != null)
                        _expanded.Focus();
                    return;
                }
            }
        }
    }
}
