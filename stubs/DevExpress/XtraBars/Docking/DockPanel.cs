// Stand-in for DevExpress DevExpress.XtraBars.Docking.DockPanel, written from this project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// A pad docked to a side of the form, floating in a tool window, stacked inside a container
    /// panel, or folded into an auto-hide strip. It draws a caption with a close box, and a
    /// panel docked to a form side can be resized by dragging its inner edge.
    /// </summary>
    public class DockPanel : Control
    {
        private const int CaptionHeight = 20;
        private const int EdgeSize = 4;
        private DockingStyle _dock = DockingStyle.Left;
        private DockVisibility _visibility = DockVisibility.Visible;
        private Size _floatSize = new Size(200, 200);
        private Form _floatForm;
        private bool _sizing;
        private DockPanel _activeChild;
        internal DockManager Manager;

        public event VisibilityChangedEventHandler VisibilityChanged;

        public DockPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Guid ID { get; set; }
        /// <summary>
        /// ImageIndex, FloatVertical, SavedDock and SavedIndex are only stored in this stub and
        /// nothing reads them; in DevExpress, ImageIndex picks the caption and tab image from the
        /// manager's Images.
        /// </summary>
        public int ImageIndex { get; set; }
        public bool FloatVertical { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public bool Tabbed { get; set; }

        /// <summary>The child panel shown in a tabbed container.</summary>
        public DockPanel ActiveChild
        {
            get { return _activeChild; }
            set { _activeChild = value; PerformLayout(); }
        }

        public Size FloatSize
        {
            get { return _floatSize; }
            set { _floatSize = value; }
        }

        /// <summary>The docking place of the panel (this hides Control.Dock).</summary>
        public new DockingStyle Dock
        {
            get { return _dock; }
            set { _dock = value; ApplyPlacement(); }
        }

        public DockVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility == value)
                    return;
                _visibility = value;
                AutoHideContainer strip = Parent as AutoHideContainer;
                if (value == DockVisibility.Visible && strip != null && strip.Parent != null)
                {
                    // Unfolded for good: the panel docks just inside the strip it came from.
                    Control host = strip.Parent;
                    host.Controls.Add(this);
                    host.Controls.SetChildIndex(this, host.Controls.GetChildIndex(strip));
                }
                else if (value == DockVisibility.AutoHide && strip == null && Manager != null)
                {
                    AutoHideContainer target = Manager.FindAutoHideContainer(_dock);
                    if (target != null)
                        target.Controls.Add(this);
                }
                ApplyPlacement();
                if (VisibilityChanged != null)
                    VisibilityChanged(this, new VisibilityChangedEventArgs(value));
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (_floatForm != null)
                    _floatForm.Text = value;
                Invalidate();
                if (Parent != null)
                    Parent.Invalidate();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                r.Y += Caption;
                r.Height = Math.Max(0, r.Height - Caption);
                switch (RootSide)
                {
                    case DockStyle.Left: r.Width -= EdgeSize; break;
                    case DockStyle.Right: r.X += EdgeSize; r.Width -= EdgeSize; break;
                    case DockStyle.Top: r.Height -= EdgeSize; break;
                    case DockStyle.Bottom: r.Y += EdgeSize; r.Height -= EdgeSize; break;
                }
                r.Width = Math.Max(0, r.Width);
                r.Height = Math.Max(0, r.Height);
                return r;
            }
        }

        /// <summary>Shows the panel docked (or its floating window).</summary>
        public new void Show()
        {
            Visibility = DockVisibility.Visible;
            ApplyPlacement();
        }

        /// <summary>Hides the panel; Visibility becomes Hidden.</summary>
        public new void Hide()
        {
            Visibility = DockVisibility.Hidden;
        }

        /// <summary>The form side the panel is docked to, when it sits directly on the form.</summary>
        private DockStyle RootSide
        {
            get
            {
                if (Parent == null || Parent is DockPanel || Parent is AutoHideContainer || _dock == DockingStyle.Float)
                    return DockStyle.None;
                return ToDockStyle(_dock);
            }
        }

        private static DockStyle ToDockStyle(DockingStyle style)
        {
            switch (style)
            {
                case DockingStyle.Top: return DockStyle.Top;
                case DockingStyle.Bottom: return DockStyle.Bottom;
                case DockingStyle.Left: return DockStyle.Left;
                case DockingStyle.Right: return DockStyle.Right;
                case DockingStyle.Fill: return DockStyle.Fill;
            }
            return DockStyle.None;
        }

        /// <summary>Puts the Windows Forms state (dock, shown, float window) in line with Dock and Visibility.</summary>
        internal void ApplyPlacement()
        {
            bool shown = _visibility != DockVisibility.Hidden;
            if (Parent is DockPanel)
            {
                base.Dock = DockStyle.None;
                Visible = shown;
                ((DockPanel)Parent).UpdateContainer();
            }
            else if (Parent is AutoHideContainer)
            {
                base.Dock = DockStyle.None;
                ((AutoHideContainer)Parent).UpdatePanels();
            }
            else if (_dock == DockingStyle.Float)
            {
                if (_floatForm == null)
                {
                    _floatForm = new Form();
                    _floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    _floatForm.ShowInTaskbar = false;
                    _floatForm.StartPosition = FormStartPosition.CenterParent;
                    _floatForm.ClientSize = _floatSize;
                    _floatForm.Text = Text;
                    _floatForm.FormClosing += delegate(object sender, FormClosingEventArgs e)
                    {
                        if (e.CloseReason != CloseReason.UserClosing)
                            return;
                        e.Cancel = true;
                        Hide();
                    };
                    _floatForm.Controls.Add(this);
                }
                base.Dock = DockStyle.Fill;
                Visible = true;
                if (shown && !_floatForm.Visible)
                {
                    Form owner = Manager != null ? Manager.Form as Form : null;
                    if (owner != null)
                        _floatForm.Show(owner);
                    else
                        _floatForm.Show();
                }
                else if (!shown)
                    _floatForm.Hide();
            }
            else
            {
                base.Dock = ToDockStyle(_dock);
                Visible = shown;
            }
            Invalidate();
        }

        internal void DisposeFloatForm()
        {
            if (_floatForm == null)
                return;
            _floatForm.Controls.Remove(this);
            _floatForm.Dispose();
            _floatForm = null;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null && Parent != _floatForm)
                ApplyPlacement();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (Manager != null)
                Manager.ActivePanel = this;
        }

        /// <summary>
        /// Lays out child panels: as tabs (one shown, tab strip at the bottom) when Tabbed, else
        /// one under the other (side by side in a top/bottom container).
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<DockPanel> children = ChildPanels();
            if (children.Count == 0)
                return;
            Rectangle area = ClientRectangle;
            switch (RootSide)
            {
                case DockStyle.Left: area.Width -= EdgeSize; break;
                case DockStyle.Right: area.X += EdgeSize; area.Width -= EdgeSize; break;
                case DockStyle.Top: area.Height -= EdgeSize; break;
                case DockStyle.Bottom: area.Y += EdgeSize; area.Height -= EdgeSize; break;
            }
            if (Tabbed)
            {
                DockPanel active = children.Contains(ActiveChild) ? ActiveChild : children[0];
                area.Height = Math.Max(0, area.Height - CaptionHeight);
                foreach (DockPanel child in children)
                {
                    child.Visible = child == active;
                    child.SetBounds(area.X, area.Y, area.Width, area.Height);
                }
                Invalidate();
                return;
            }
            bool across = _dock == DockingStyle.Top || _dock == DockingStyle.Bottom;
            int total = across ? area.Width : area.Height;
            // Children get equal shares of the area here and cannot be resized against each other;
            // DevExpress keeps each child's own size and lets the user drag the border between
            // stacked panels.
            for (int i = 0; i < children.Count; i++)
            {
                int start = total * i / children.Count;
                int end = total * (i + 1) / children.Count;
                if (across)
                    children[i].SetBounds(area.X + start, area.Y, end - start, area.Height);
                else
                    children[i].SetBounds(area.X, area.Y + start, area.Width, end - start);
            }
        }

        /// <summary>The child panels that are shown, in the order they were added.</summary>
        private List<DockPanel> ChildPanels()
        {
            List<DockPanel> children = new List<DockPanel>();
            foreach (Control control in Controls)
            {
                DockPanel child = control as DockPanel;
                if (child != null && child.Visibility == DockVisibility.Visible)
                    children.Add(child);
            }
            return children;
        }

        /// <summary>The tab of each shown child panel, along the bottom of a tabbed container.</summary>
        private List<KeyValuePair<Rectangle, DockPanel>> Tabs()
        {
            List<KeyValuePair<Rectangle, DockPanel>> tabs = new List<KeyValuePair<Rectangle, DockPanel>>();
            if (!Tabbed)
                return tabs;
            int x = RootSide == DockStyle.Right ? EdgeSize : 0;
            int y = ClientSize.Height - CaptionHeight - (RootSide == DockStyle.Top ? EdgeSize : 0);
            foreach (DockPanel child in ChildPanels())
            {
                int width = TextRenderer.MeasureText(child.Text, Font).Width + 12;
                tabs.Add(new KeyValuePair<Rectangle, DockPanel>(new Rectangle(x, y, width, CaptionHeight - 1), child));
                x += width;
            }
            return tabs;
        }

        /// <summary>Height of the caption; a panel that holds other panels has none.</summary>
        private int Caption
        {
            get
            {
                foreach (Control control in Controls)
                {
                    if (control is DockPanel)
                        return 0;
                }
                return CaptionHeight;
            }
        }

        /// <summary>A panel holding other panels is shown while one of them is.</summary>
        private void UpdateContainer()
        {
            bool any = false;
            foreach (Control control in Controls)
            {
                DockPanel child = control as DockPanel;
                if (child != null)
                    any |= child.Visibility != DockVisibility.Hidden;
            }
            Visible = any && _visibility != DockVisibility.Hidden;
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<Rectangle, DockPanel> tab in Tabs())
            {
                bool current = tab.Value.Visible;
                e.Graphics.FillRectangle(current ? SystemBrushes.ControlLightLight : SystemBrushes.Control, tab.Key);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.Key);
                TextRenderer.DrawText(e.Graphics, tab.Value.Text, Font, tab.Key, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            if (Caption == 0)
                return;
            Rectangle caption = new Rectangle(DisplayRectangle.X, DisplayRectangle.Y - CaptionHeight, DisplayRectangle.Width, CaptionHeight);
            bool active = Manager != null && Manager.ActivePanel == this;
            e.Graphics.FillRectangle(active ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, caption);
            Rectangle text = caption;
            text.Width -= CaptionHeight;
            TextRenderer.DrawText(e.Graphics, Text, Font, text, active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            // The caption in this stub carries only a close box, and dragging it does nothing; a
            // DevExpress caption also has an auto-hide pin button, and dragging it lets the user
            // float the panel or dock it elsewhere.
            Rectangle close = CloseBox;
            using (Pen pen = new Pen(SystemColors.ControlText, 1.5f))
            {
                e.Graphics.DrawLine(pen, close.Left + 5, close.Top + 5, close.Right - 5, close.Bottom - 5);
                e.Graphics.DrawLine(pen, close.Right - 5, close.Top + 5, close.Left + 5, close.Bottom - 5);
            }
        }

        private Rectangle CloseBox
        {
            get
            {
                Rectangle r = DisplayRectangle;
                return new Rectangle(r.Right - CaptionHeight, r.Y - CaptionHeight, CaptionHeight, CaptionHeight);
            }
        }

        private bool OnEdge(Point p)
        {
            switch (RootSide)
            {
                case DockStyle.Left: return p.X >= Width - EdgeSize;
                case DockStyle.Right: return p.X < EdgeSize;
                case DockStyle.Top: return p.Y >= Height - EdgeSize;
                case DockStyle.Bottom: return p.Y < EdgeSize;
            }
            return false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Manager != null && Caption > 0)
                Manager.ActivePanel = this;
            if (e.Button != MouseButtons.Left)
                return;
            foreach (KeyValuePair<Rectangle, DockPanel> tab in Tabs())
            {
                if (tab.Key.Contains(e.Location))
                {
                    ActiveChild = tab.Value;
                    if (Manager != null)
                        Manager.ActivePanel = tab.Value;
                }
            }
            if (Caption > 0 && CloseBox.Contains(e.Location))
                Hide();
            else
                _sizing = OnEdge(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DockStyle side = RootSide;
            if (_sizing)
            {
                switch (side)
                {
                    case DockStyle.Left: Width = Math.Max(EdgeSize + 20, e.X); break;
                    case DockStyle.Right: Width = Math.Max(EdgeSize + 20, Width - e.X); break;
                    case DockStyle.Top: Height = Math.Max(CaptionHeight + EdgeSize, e.Y); break;
                    case DockStyle.Bottom: Height = Math.Max(CaptionHeight + EdgeSize, Height - e.Y); break;
                }
            }
            else if (OnEdge(e.Location))
                Cursor = side == DockStyle.Left || side == DockStyle.Right ? Cursors.VSplit : Cursors.HSplit;
            else
                Cursor = Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _sizing = false;
        }
    }
}
