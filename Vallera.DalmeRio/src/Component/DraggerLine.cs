/*
 * Lets the user drag one vertex of an SF_Line in the designer by a small round handle. Adjust
 * places the handle over Component.Points[PointIndex]. MouseDown starts a drag and saves an undo
 * memento, and MouseMove moves the vertex. Paint shows the line at half opacity during the drag.
 * MouseUp rebuilds the line's bounds around its points and records the change in the command
 * history. The _start flag links these calls: MouseMove and MouseUp do nothing unless MouseDown
 * began a drag.
 */
using System.Drawing;
using Vallera.DalmeRio.Design;
using System.Windows.Forms;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Component
{
    public class DraggerLine : IDragger
    {
        /// <summary>
        /// True from an accepted left-button MouseDown until MouseUp, or until MouseMove sees that
        /// the left button is no longer pressed.
        /// </summary>
        private bool _start;
        private Point _Location = new Point(0, 0);
        private Size _Size = new Size(6, 6);
        /// <summary>
        /// The line's state before and after the drag, passed to Cmd_SizeChange so the edit can be
        /// undone.
        /// </summary>
        private object _beforeMemento;
        private object _afterMemento;
        /// <summary>
        /// Index into Component.Points of the vertex this handle moves; it must be a valid index in
        /// that array.
        /// </summary>
        public int PointIndex;

        private IDesignSurface _document;

        public SF_Line Component;

        /// <summary>
        /// Draws the image with each pixel's alpha multiplied by OpacityValue, using a color matrix
        /// that leaves the red, green and blue channels unchanged.
        /// </summary>
        private void DrawTranslucent(Graphics g, Image image, int x, int y, float OpacityValue)
        {
            float[][] FloatColorMatrix ={ 
 	                       new float[] {1, 0,  0,  0, 0},
                           new float[] {0, 1,  0,  0, 0},
                           new float[] {0, 0,  1,  0, 0},
                           new float[] {0, 0,  0,  OpacityValue, 0}, //0.5为透明度；
                           new float[] {0, 0,  0,  0, 1} 
                           };
            System.Drawing.Imaging.ColorMatrix newColorMatrix = new System.Drawing.Imaging.ColorMatrix(FloatColorMatrix);
            System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();
            imgAttributes.SetColorMatrix(newColorMatrix);
            g.DrawImage(image, new System.Drawing.Rectangle(x, y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttributes);
        }

        #region IDragger 成员

        /// <summary>
        /// Half-open hit test: the left and top edges count as inside and the right and bottom
        /// edges do not. With the default 6x6 size at (10,10), coordinates 10 to 15 on each axis
        /// hit.
        /// </summary>
        public bool Contains(Point point)
        {
            if (point.X >= this.Location.X)
            {
                if (point.X < this.Location.X + this.Size.Width)
                {
                    if (point.Y >= this.Location.Y)
                    {
                        if (point.Y < this.Location.Y + this.Size.Height)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public Size Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        /// <summary>
        /// Centers the handle on the vertex in screen coordinates; vertices are relative to the
        /// line's rectangle, so its Left and Top are added. Example: vertex (10,20) in a line at
        /// (100,50) with a 6x6 handle gives location (107,67).
        /// </summary>
        public void Adjust()
        {
            if (this.Component == null)
                return;
            Point pt = this.Component.Points[PointIndex];
            Rectangle rect = this.Component.ScreenToRectangle;
            this._Location.X = pt.X - Size.Width / 2 + rect.Left;
            this._Location.Y = pt.Y - Size.Height / 2 + rect.Top;
        }

        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        public IDesignSurface Document
        {
            get
            {
                return _document;
            }

            set
            {
                _document = value;
            }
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
        /// <summary>
        /// A drag starts only on a left-button press, and only when Component.IsGroup is false.
        /// </summary>
        public void MouseDown(IDesignSurface doc, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || this.Component.IsGroup)
            {
                _start = false;
                return;
            }
            _start = true;
            if (_start)
            {
                // The selection is hidden and the line made invisible while the surface redraws,
                // and Update forces that paint at once. The background is therefore drawn without
                // the line before the line is shown again as the translucent drag preview.
                doc.HideSelection = true;
                this.Component.Visible = false;
                doc.RedrawContent(true);
                (doc as Control).Update();
                this.Component.Visible = true;
                // The memento is taken before any vertex moves, so it holds the line's shape
                // before the drag.
                _beforeMemento = this.Component.CreateMemento();
            }
        }

        public void MouseMove(IDesignSurface doc, MouseEventArgs e)
        {
            if (!_start)
                return;
            // If the left button is no longer pressed, the drag ends and the surface is redrawn
            // without recording an undo step.
            if (e.Button != MouseButtons.Left)
            {
                _start = false;
                doc.RedrawContent(false);
                return;
            }
            if (doc.SnapToGrid)
            {
                // Rounds to the nearest grid line: with a grid of 10, x 14 gives (14+5)/10*10 = 10
                // and x 15 gives 20.
                int x = (e.X + doc.GridSize.Width / 2) / doc.GridSize.Width * doc.GridSize.Width;
                int y = (e.Y + doc.GridSize.Height / 2) / doc.GridSize.Height * doc.GridSize.Height;
                e = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
            }

            Point point = new Point(e.X, e.Y);
            // The vertex is clamped inside the parent's screen rectangle; Right and Bottom are
            // exclusive, hence the minus one.
            Rectangle rectParent = this.Component.Parent.ScreenToRectangle;
            if (point.X < rectParent.X) { point.X = rectParent.X; }
            if (point.Y < rectParent.Y) { point.Y = rectParent.Y; }
            if (point.X >= rectParent.Right) { point.X = rectParent.Right - 1; }
            if (point.Y >= rectParent.Bottom) { point.Y = rectParent.Bottom - 1; }

            Rectangle rectScreen = this.Component.ScreenToRectangle;

            // The vertex is stored relative to the line's own origin, so it can lie outside the
            // current bounds or go negative until MouseUp recomputes them.
            Point pt = new Point(point.X - rectScreen.X, point.Y - rectScreen.Y);
            this.Component.Points[PointIndex] = pt;
 
        }

        public void MouseClick(IDesignSurface doc)
        {
            
        }

        public void Paint(IDesignSurface doc, PaintEventArgs e)
        {
            if (_start)
            {
                // Renders the line into a transparent bitmap the size of the frame and draws it at
                // half opacity over the background prepared in MouseDown.
                Bitmap bmp = new Bitmap(((BaseComponent)doc.Frame).Width, ((BaseComponent)doc.Frame).Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(bmp);
                g.Clear(Color.FromArgb(0, 0, 0,0));
                DrawingEventArgs args = new DrawingEventArgs(
                    g,
                    doc.GridSize,
                    doc.DisplyGrid,
                    Rectangle.Empty,
                    DrawMode.Design,
                    doc.Project);
                this.Component.PaintWindow(args);
                g.Dispose();
                DrawTranslucent(e.Graphics, bmp, 0, 0, 0.5f);
                bmp.Dispose();
            }
            else
            {
                // When no drag is active, the handle is a blue filled circle with a white outline,
                // drawn only while the selection is shown.
                if (!doc.HideSelection)
                {
                    Brush brush = new SolidBrush(Color.FromArgb(0,0,255));
                    Pen pen = new Pen(Color.FromArgb(255, 255, 255));
                    Graphics g = e.Graphics;
                    g.FillEllipse(brush, Location.X, Location.Y, Size.Width, Size.Height);
                    g.DrawEllipse(pen, Location.X, Location.Y, Size.Width, Size.Height);
                    brush.Dispose();
                    pen.Dispose();
                }
            }
        }

        public void KeyUp(IDesignSurface doc, KeyEventArgs e)
        {
            
        }

        public void MouseUp(IDesignSurface doc, MouseEventArgs e)
        {
            if (!_start)
                return;
            _start = false;
            if (doc.SnapToGrid)
            {
                int x = (e.X + doc.GridSize.Width / 2) / doc.GridSize.Width * doc.GridSize.Width;
                int y = (e.Y + doc.GridSize.Height / 2) / doc.GridSize.Height * doc.GridSize.Height;
                e = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
            }

            // Builds the bounding box of all vertices as a union of 1x1 rectangles, so width and
            // height are the span plus one. Example: vertices (-5,3) and (20,10) give X -5, Y 3,
            // width 26 and height 8.
            Point pt = this.Component.Points[0];
            Rectangle rect = new Rectangle(pt, new Size(1, 1));
            foreach (Point p in this.Component.Points)
            {
                Rectangle rectPoint = new Rectangle(p, new Size(1, 1));
                rect = Rectangle.Union(rect, rectPoint);
            }
            // Moves the line by the box's offset and subtracts that offset from every vertex, so
            // the smallest vertex coordinates become 0 and the line stays in the same place on
            // screen.
            this.Component.Left += rect.X;
            this.Component.Top += rect.Y;
            for (int i = 0; i < this.Component.Points.Length; i++)
            {
                Point pt1 = this.Component.Points[i];
                pt1.X -= rect.X;
                pt1.Y -= rect.Y;
                this.Component.Points[i] = pt1;
                // VectorPoints holds each vertex as a fraction of the new size; in the example
                // above (25,7) becomes (25/26, 7/8). Width and height are at least 1, so there is
                // no division by zero.
                this.Component.VectorPoints[i] = new PointF((float)pt1.X / (float)rect.Width, (float)pt1.Y / (float)rect.Height);
            }
            this.Component.Width = rect.Width;
            this.Component.Height = rect.Height;
            doc.HideSelection = false;
            doc.RedrawContent(true);
            // The before and after mementos form a single Cmd_SizeChange, so the whole drag is one
            // undo step.
            _afterMemento = this.Component.CreateMemento();
            Cmd_SizeChange cmd = new Cmd_SizeChange(new BaseComponent[] { this.Component }, new object[] { _beforeMemento }, new object[] { _afterMemento });
            doc.CommandHistory.Add(cmd);
            doc.OnDataChanged();
        }
       

        #endregion

        #region IDragger 成员


        /// <summary>
        /// The handle always shows the SizeAll cursor.
        /// </summary>
        public Cursor Cursor
        {
            get { return Cursors.SizeAll; }
        }

        #endregion

        #region IDesignAction 成员

        public void MouseDoubleClick(IDesignSurface doc)
        {
        }

        public void KeyPress(IDesignSurface doc, KeyPressEventArgs e)
        {
        }

        #endregion


        #region IDragger 成员


        public void PaintTo(Point pos, Graphics g)
        {
        }

        #endregion
    }
}
