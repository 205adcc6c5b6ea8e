// Stand-in for DevExpress DevExpress.Tutorials.Controls.AlignmentControl, written from this project's callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Tutorials.Controls
{
    /// <summary>Picker of one of the nine content alignments, a 3 x 3 grid of cells.</summary>
    public class AlignmentControl : Control
    {
        private ContentAlignment alignment = ContentAlignment.MiddleCenter;

        public AlignmentControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
        }

        public event EventHandler AlignmentChanged;

        public ContentAlignment Alignment
        {
            get { return alignment; }
            set
            {
                if (alignment == value)
                    return;
                alignment = value;
                Invalidate();
                if (AlignmentChanged != null)
                    AlignmentChanged(this, EventArgs.Empty);
            }
        }

        private Rectangle CellBounds(int col, int row)
        {
            Rectangle r = ClientRectangle;
            int w = r.Width / 3, h = r.Height / 3;
            return new Rectangle(r.X + col * w, r.Y + row * h, w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < 9; i++)
            {
                Rectangle cell = CellBounds(i % 3, i / 3);
                cell.Inflate(-3, -3);
                bool selected = (int)alignment == 1 << ((i / 3) * 4 + i % 3);
                using (Brush brush = new SolidBrush(selected ? SystemColors.Highlight : SystemColors.Control))
                    e.Graphics.FillRectangle(brush, cell);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, cell);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (ClientRectangle.Width < 3 || ClientRectangle.Height < 3)
                return;
            int col = Math.Min(2, e.X * 3 / ClientRectangle.Width);
            int row = Math.Min(2, e.Y * 3 / ClientRectangle.Height);
            Alignment = (ContentAlignment)(1 << (row * 4 + col));
        }
    }
}
