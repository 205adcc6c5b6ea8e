/*
 * Lets the designer drag a scroll bar part's thumb (its "block") with the mouse to set the scroll
 * bar's value. Adjust places the drag handle in screen coordinates over the thumb. A left-button
 * press on a component that is not a group starts a drag, moving the mouse maps the thumb's offset
 * rectangle to a new Value, and releasing the button ends the drag. While selection is shown,
 * Paint draws a translucent overlay on the handle.
 */
using System.Windows.Forms;
using System.Drawing;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component.Part;

namespace Vallera.DalmeRio.Component
{
    public class DraggerScrollBar : IDragger, IDesignAction
    {
        private Point _Location = new Point(0, 0);
        /// <summary>
        /// The 6 by 6 default size is only used until Adjust copies the thumb's size.
        /// </summary>
        private Size _Size = new Size(6, 6);
        /// <summary>
        /// True only between a valid left-button MouseDown and the end of the drag.
        /// </summary>
        private bool _start = false;
        public SF_ScrollBarPart ScrollBar;
        public BaseComponent Component;
        private IDesignSurface _document;
        
        /// <summary>
        /// The mouse position and thumb rectangle saved at MouseDown. Each move is measured from
        /// them, so small errors do not build up over many moves.
        /// </summary>
        private Point _savePoint = new Point();
        private Rectangle _saveRect = new Rectangle();

        public DraggerScrollBar()
        {
        }
        /// <summary>
        /// The test includes the left and top edges but excludes the right and bottom ones. A
        /// hidden scroll bar never counts as hit.
        /// </summary>
        public bool Contains(Point point)
        {
            if (!ScrollBar.Visible) return false;

            if (point.X >= Location.X && point.X < Location.X + Size.Width &&
                point.Y >= Location.Y && point.Y < Location.Y + Size.Height)
            {
                return true;
            }
            return false;
        }

        public Size Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        /// <summary>
        /// The handle position is the component's screen rectangle, plus the scroll bar's offset
        /// inside it, plus the thumb's offset inside the scroll bar. For example, 100 + 10 + 20
        /// gives X = 130. Call this after layout changes so that Contains and Paint use current
        /// bounds.
        /// </summary>
        public void Adjust()
        {
            if (Component == null) return;
            Rectangle rect1 = Component.ScreenToRectangle;
            Rectangle rect2 = ScrollBar.GetBlockRectangle();

            _Location.X = (ScrollBar.Left + rect1.Left) + rect2.X;
            _Location.Y = (ScrollBar.Top + rect1.Top) + rect2.Y;
            _Size.Width = rect2.Width;
            _Size.Height = rect2.Height;
        }
        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        public IDesignSurface Document
        {
            get { return _document; }
            set { _document = value; }
        }

        public void KeyDown(IDesignSurface doc, KeyEventArgs e)
        {
        }
        public void DesignTimeUninitial(IDesignSurface doc)
        {
        }
        public void DesignTimeInitial(IDesignSurface doc)
        {
        }
        public void MouseDown(IDesignSurface doc, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || Component.IsGroup) _start = false;
            else _start = true;
            if (_start)
            {
                // Hiding the selection also turns off the overlay in Paint while the drag is in
                // progress.
                doc.HideSelection = true;
                _savePoint = new Point(e.X, e.Y);
                _saveRect = ScrollBar.GetBlockRectangle();
            }
        }
        public void MouseMove(IDesignSurface doc, MouseEventArgs e)
        {
            if (!_start) return;

            // If the left button is no longer held, the drag is cancelled, even when MouseUp was
            // never received.
            if (e.Button != MouseButtons.Left)
            {
                _start = false;
                doc.RedrawContent(false);
            }
            else
            {
                Rectangle rect;
                rect = _saveRect;
                // ScrollStyle 0 moves the thumb along X; any other style moves it along Y. Only
                // the mouse movement along that axis is applied to the saved rectangle.
                if (ScrollBar.ScrollStyle == 0)
                {
                    int width = e.X - _savePoint.X;
                    rect.X += width;
                }
                else
                {
                    int width = e.Y - _savePoint.Y;
                    rect.Y += width;
                }
                // The moved rectangle is turned back into a scroll value by the scroll bar itself.
                // The thumb's final position therefore comes from that value, not directly from
                // the mouse.
                ScrollBar.Value = ScrollBar.CalculateValue(rect);
                doc.RedrawContent(true);
            }
        }

        public void MouseClick(IDesignSurface doc)
        {
        }

        public void Paint(IDesignSurface doc, PaintEventArgs e)
        {
            if (!doc.HideSelection && ScrollBar.Visible)
            {
                // Alpha 64 over blue gives a light tint that leaves the thumb visible underneath.
                Brush overlayBrush = new SolidBrush(Color.FromArgb(64, 0, 0, 255));
                Graphics g = e.Graphics;
                // The overlay is inset by one pixel at each end along the scroll axis.
                if (ScrollBar.ScrollStyle == 0)
                {
                    g.FillRectangle(overlayBrush, Location.X + 1, Location.Y, Size.Width - 2, Size.Height);
                }
                else
                {
                    g.FillRectangle(overlayBrush, Location.X, Location.Y + 1, Size.Width, Size.Height - 2);
                }
                overlayBrush.Dispose();
            }
        }
        public void KeyUp(IDesignSurface doc, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Always ends the drag and shows the selection again, whatever button was released.
        /// </summary>
        public void MouseUp(IDesignSurface doc, MouseEventArgs e)
        {
            _start = false;
            doc.HideSelection = false;
            doc.RedrawContent(false);
        }
        public Cursor Cursor
        {
            get { return Cursors.SizeAll; }
        }
        public void MouseDoubleClick(IDesignSurface doc)
        {
        }
        public void KeyPress(IDesignSurface doc, KeyPressEventArgs e)
        {
        }
        public void PaintTo(Point pos, Graphics g)
        {
        }
    }
}
