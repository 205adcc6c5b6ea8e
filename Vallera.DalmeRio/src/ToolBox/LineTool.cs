/*
 * Design-surface tool that creates a line component by dragging. A left-button press creates an
 * SF_Line through ComponentService and seeds Points with two copies of the press point. Each move
 * updates the second point and redraws, while Paint previews the line with the new line's pen. On
 * release the line is sized to the bounding box of both points, its points are stored relative and
 * normalized, and it is added, selected and recorded as an undo command. A non-left button cancels
 * the tool.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.ToolBox
{
    public class LineTool : BuildTool
    {
        /// <summary>
        /// Set by a left-button press and cleared on release or cancel; Paint and MouseUp do
        /// nothing while it is null.
        /// </summary>
        SF_Line _target = null;
        /// <summary>
        /// During a drag it holds two points: index 0 is the press point and index 1 the current
        /// end.
        /// </summary>
        ArrayList Points = new ArrayList();

        public LineTool()
            : base()
        {
        }

        /// <summary>
        /// Union of 1x1 rectangles around each point; (10,5) and (30,20) give X 10, Y 5, Width 21,
        /// Height 16, so width and height are at least 1. Points must not be empty.
        /// </summary>
        Rectangle PointBounds()
        {
            Point p = (Point)Points[0];
            Rectangle rect = new Rectangle(p, new System.Drawing.Size(1, 1));
            foreach (Point point in Points)
            {
                Rectangle c2 = new Rectangle(point, new System.Drawing.Size(1, 1));
                rect = Rectangle.Union(rect, c2);
            }

            return rect;
        }

        public override void DesignTimeInitial(IDesignSurface doc)
        {
            base.DesignTimeInitial(doc);
            System.Windows.Forms.Control display = doc as System.Windows.Forms.Control;
            display.Cursor = System.Windows.Forms.Cursors.Cross;
        }

        public override void Paint(IDesignSurface doc, PaintEventArgs e)
        {
            if (Points.Count == 0)
            { return; }

            if (_target != null)
            {
                Pen _pen = new Pen(_target.PropPen.ForeColor, (float)_target.PropPen.Width);
                e.Graphics.DrawLines(_pen, (Point[])Points.ToArray(typeof(Point)));
                _pen.Dispose();
            }
        }

        public override void MouseDown(IDesignSurface doc, MouseEventArgs e)
        {
            // Presses to the right of or below the frame are ignored; negative coordinates are not
            // checked here.
            if (e.X > doc.Frame.Width || e.Y > doc.Frame.Height)
            { return; }

            if (doc.SnapToGrid)
            {
                // Rounds to the nearest grid line; with a grid width of 10, X 14 becomes 10 and X
                // 15 becomes 20.
                int x = (((e.X + (doc.GridSize.Width / 2)) / doc.GridSize.Width) * doc.GridSize.Width);
                int y = (((e.Y + (doc.GridSize.Height / 2)) / doc.GridSize.Height) * doc.GridSize.Height);
                e = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
            }

            // Checked after snapping; any button other than left cancels the tool and drops the
            // target.
            if (e.Button != MouseButtons.Left)
            {
                doc.ResetTool();
                _target = null;
                return;
            }

            ComponentService service = (ComponentService)ServiceManager.GetService("ComponentService");
            _target = service.CreateObject(ObjectID, doc.Project) as SF_Line;
            if (_target == null) { throw (new System.Exception("無法建立元件!")); }
            _target.SetProperty(DefaultProperty);

            // Two identical points let Paint draw at once and let MouseMove overwrite index 1
            // only.
            Points.Add(new Point(e.X, e.Y));
            Points.Add(new Point(e.X, e.Y));
        }

        public override void MouseMove(IDesignSurface doc, MouseEventArgs e)
        {
            if (Points.Count == 0)
            { return; }

            // A move without the left button held cancels the tool and repaints without the
            // preview.
            if (e.Button != MouseButtons.Left)
            {
                doc.ResetTool();
                doc.RedrawContent(false);
                _target = null;
                return;
            }

            if (doc.SnapToGrid)
            {
                int x = (((e.X + (doc.GridSize.Width / 2)) / doc.GridSize.Width) * doc.GridSize.Width);
                int y = (((e.Y + (doc.GridSize.Height / 2)) / doc.GridSize.Height) * doc.GridSize.Height);
                e = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
            }

            Point pt = new Point(e.X, e.Y);
            // Clamps the end point into the frame before storing it.
            if (pt.X < 0)
            { pt.X = 0; }

            if (pt.Y < 0)
            { pt.Y = 0; }

            if (pt.X > doc.Frame.Width)
            { pt.X = doc.Frame.Width - 1; }

            if (pt.Y > doc.Frame.Height)
            { pt.Y = doc.Frame.Height - 1; }

            // Only the end point moves; the start point stays at the press position.
            Points[1] = new Point(pt.X, pt.Y);
            doc.RedrawContent(false);
        }

        public override void MouseUp(IDesignSurface doc, MouseEventArgs e)
        {
            if ((Points.Count == 0) || (_target == null))
            { return; }

            Point p0 = (Point)Points[0];
            Point p1 = (Point)Points[1];
            // A drag that ends on its start point discards the line without adding a component.
            if (p0 == p1)
            {
                Points.Clear();
                _target = null;
                return;
            }

            Rectangle rect = PointBounds();
            _target.Left = rect.Left;
            _target.Top = rect.Top;
            _target.Width = rect.Width;
            _target.Height = rect.Height;

            for (int i = 0; i < 2; ++i)
            {
                Point pt = (Point)Points[i];
                _target.Points[i] = new Point(pt.X - _target.Left, pt.Y - _target.Top);
                // With the bounds from the example above, point (30,20) is stored as (20,15) and
                // normalized to (20/21, 15/16).
                _target.VectorPoints[i] = new PointF(((float)(pt.X - _target.Left) / (float)_target.Width), ((float)(pt.Y - _target.Top) / (float)_target.Height));
            }

            // Adds, selects, focuses, resets the tool and redraws before recording the undo
            // command and raising the data-changed notice.
            doc.Frame.DesignerHost.Add(doc.Frame, _target);
            doc.Selections.Clear();
            doc.Selections.Add(new BaseComponent[] { _target });
            doc.FocusObject = _target;
            doc.ResetTool();
            doc.RedrawContent(true);
            Cmd_NewComponent cmd = new Cmd_NewComponent(_target, _target.Parent, doc.Frame.DesignerHost);
            doc.CommandHistory.Add(cmd);
            doc.OnDataChanged();
            _target = null;
        }
    }
}
