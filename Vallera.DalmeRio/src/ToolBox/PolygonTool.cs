/*
 * Lets the user draw a polygon on a design surface by clicking. Points holds the clicked vertices
 * plus one trailing rubber-band point, and _createStep indexes that trailing point. MouseDown
 * fixes it and appends a new one, MouseMove drags it, and Paint draws the polyline. Clicking again
 * without moving ends the drawing. The tool then builds the SF_Polygon from the points, adds it to
 * the designer host and records the command.
 */
namespace Vallera.DalmeRio.ToolBox
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using Vallera.DalmeRio.Property;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.Component;
	using Vallera.DalmeRio.Design;
	using Vallera.DalmeRio.Command;

	public class PolygonTool : BuildTool
	{
		private ArrayList Points = new ArrayList();
		private int _createStep;
		private SF_Polygon _target;

		public PolygonTool()
		{
		}
		/// <summary>
		/// Takes the union of 1x1 rectangles at each point, so width and height equal max minus min
		/// plus one; the list needs at least one point.
		/// </summary>
		private Rectangle PointBounds()
		{
			Point initPoint = (Point)Points[0];
			Rectangle rect = new Rectangle(initPoint, new Size(1,1));
			Rectangle outRect;
			foreach(Point p in Points)
			{
				outRect = new Rectangle(p, new Size(1,1));
				rect = Rectangle.Union(rect, outRect);
			}
			return rect;
		}
		public override void DesignTimeInitial(IDesignSurface doc)
		{
			base.DesignTimeInitial(doc);
			Control c = doc as Control;

			c.Cursor = Cursors.Cross;
		}
		public override void Paint(IDesignSurface doc, PaintEventArgs e)
		{
			// Draws the points as an open polyline with the target's pen color and width.
			if(Points.Count == 0 || _target == null)return;

			Pen pen = new Pen(_target.PropPen.ForeColor, _target.PropPen.Width);
			e.Graphics.DrawLines(pen, (Point[])Points.ToArray(typeof(Point)));
			pen.Dispose();
		}
		public override void MouseDown(IDesignSurface doc, MouseEventArgs e)
		{
			// Clicks beyond the frame's right or bottom edge are ignored; this test runs before
			// snapping.
			if(e.X > doc.Frame.Width || e.Y > doc.Frame.Height)return;

			//=====================================
			// 若有開啟格線吸附功能, 就進行修正
			if(doc.SnapToGrid)
			{
				int left, top;
				// Rounds to the nearest grid line using integer division: x 37 with grid 10 gives
				// (37+5)/10*10 = 40.
				left = ((e.X  + doc.GridSize.Width/2)/ doc.GridSize.Width) * doc.GridSize.Width;
				top = ((e.Y  + doc.GridSize.Height/2)/ doc.GridSize.Height) * doc.GridSize.Height;
				e = new MouseEventArgs(e.Button, e.Clicks, left, top, e.Delta);
			}//if(doc.SnapToGrid)

			//=====================================
			// 若滑鼠不是按左鍵,就取消動作
			if(e.Button != MouseButtons.Left)
			{
				// Any button other than the left one abandons the tool and the target.
				doc.ResetTool();
				_target = null;
				return;
			}//if(e.Button != MouseButtons.Left)

			//=====================================
			// 圖形的建立動作
			if(Points.Count == 0)
			{
				// The first click creates the component and adds its point twice; the second copy
				// is the rubber-band point that MouseMove drags.
				ComponentService cs = (ComponentService)ServiceManager.GetService("ComponentService");
				_target = cs.CreateObject(base.ObjectID, doc.Project) as SF_Polygon;
				if(_target == null)
				{
					throw new Exception("無法建立元件!");
				}
				_target.SetProperty(base.DefaultProperty);
				Points.Add(new Point(e.X, e.Y));
				Points.Add(new Point(e.X, e.Y));
			}
			else
			{
				Point usePt = (Point)Points[_createStep];
				Point befPt = (Point)Points[_createStep - 1];
				// A trailing point equal to the one before it means a click without moving, which
				// finishes the polygon.
				if(usePt == befPt)
				{
					// The duplicate is dropped. If only the two starting copies exist, there is no
					// polygon, so everything is cleared and nothing is created.
					if(Points.Count > 2)
						Points.RemoveAt(_createStep - 1);
					else
					{
						Points.Clear();
						_createStep = 0;
						_target = null;
						return;
					}//if(Points.Count > 2)

					
					Rectangle rect = PointBounds();
					_target.Left = rect.Left;
					_target.Top = rect.Top;
					_target.Width = rect.Width;
					_target.Height = rect.Height;

					// Example: points (10,10), (50,10), (50,40) give bounds 10,10,41,31. The last
					// point is then stored as (40,30) and as the vector (40/41, 30/31).
					foreach(Point p in Points)
					{
						_target.Points.Add(new Point(p.X - _target.Left, p.Y - _target.Top));
						_target.VectorPoints.Add(
							new PointF((float)(p.X - _target.Left)/(float)_target.Width, 
							(float)(p.Y - _target.Top)/(float)_target.Height
							));
					}//foreach(Point p in Points)

					doc.Frame.DesignerHost.Add(doc.Frame, _target);
					doc.Selections.Clear();
					doc.Selections.Add(new BaseComponent[]{_target});
					doc.FocusObject = _target;
					doc.ResetTool();
					doc.RedrawContent(true);

					// Recorded in the command history only after the component has been added and
					// selected.
					Cmd_NewComponent cmd = new Cmd_NewComponent(_target, _target.Parent, doc.Frame.DesignerHost);
					doc.CommandHistory.Add(cmd);

				
					doc.OnDataChanged();
				
					_target = null;
				}
				else
				{
					Points.Add(new Point(e.X, e.Y));
				}//if(usePt == befPt)
					
			}//if(Points.Count == 0)

			// Each click moves the step on to the point just appended.
			_createStep ++;
		}
		public override void MouseMove(IDesignSurface doc, MouseEventArgs e)
		{
			// There is nothing to drag until the first click has placed points.
			if(Points.Count == 0 || _createStep == 0)return;

			//=====================================
			// 若有開啟格線吸附功能, 就進行修正
			if(doc.SnapToGrid)
			{
				int left, top;
				left = ((e.X  + doc.GridSize.Width/2)/ doc.GridSize.Width) * doc.GridSize.Width;
				top = ((e.Y + doc.GridSize.Height/2)/ doc.GridSize.Height) * doc.GridSize.Height;
				e = new MouseEventArgs(e.Button, e.Clicks, left, top, e.Delta);
			}//if(doc.SnapToGrid)

			Point pt = new Point(e.X, e.Y);
			// Clamps the point so it stays inside the frame.
			if(pt.X < 0)pt.X = 0;
			if(pt.Y < 0)pt.Y = 0;
			if(pt.X > doc.Frame.Width)pt.X = doc.Frame.Width - 1;
			if(pt.Y > doc.Frame.Height)pt.Y = doc.Frame.Height - 1;
			
			// Only the rubber-band point moves; the fixed vertices stay where they were clicked.
			Points[_createStep] = new Point(pt.X, pt.Y);

			doc.RedrawContent(false);
		}
		public override void MouseUp(IDesignSurface doc, MouseEventArgs e)
		{
			//Do nothing
		}

	}
}
