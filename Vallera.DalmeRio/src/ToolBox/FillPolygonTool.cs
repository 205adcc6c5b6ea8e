/*
 * Lets the user draw a filled polygon on a design surface with left clicks, previewing it in
 * Paint. When drawing is finished, the clicked points become a new SF_FillPolygon added to the
 * frame. Points holds the fixed vertices plus one trailing point that MouseMove keeps under the
 * cursor, and _createStep is the index of that trailing point.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.ToolBox
{
	public class FillPolygonTool:BuildTool
	{
		public FillPolygonTool()
		{
		}
		ArrayList Points=new ArrayList();

		int _createStep;
		SF_FillPolygon _target;

		/// <summary>
		/// Takes the union of 1x1 rectangles at each point, so Width and Height are one more than
		/// the spread of the points; e.g. points (10,10), (30,10) and (20,40) give Left 10, Top 10,
		/// Width 21, Height 31.
		/// </summary>
		private Rectangle PointBounds()
		{
			Point p=(Point)Points[0];
			Rectangle	r=new Rectangle(p,new Size(1,1));
			foreach(Point p1 in Points)
			{
				Rectangle r1=new Rectangle(p1,new Size(1,1));
				r=Rectangle.Union(r,r1);
			}
			return r;
		}

		public override void DesignTimeInitial(IDesignSurface doc)
		{
			base.DesignTimeInitial (doc);
			Control ctl=doc as Control;
			ctl.Cursor = Cursors.Cross;
		}

		public override void Paint(IDesignSurface doc, PaintEventArgs e)
		{
			if(Points.Count==0 || _target==null)
				return;
			SolidBrush brush = new SolidBrush(_target.PropBrush.ForeColor);
			Pen pen = new Pen(_target.PropPen.ForeColor, (float)_target.PropPen.Width);
			e.Graphics.FillPolygon(brush, (Point[])Points.ToArray(typeof(Point)), System.Drawing.Drawing2D.FillMode.Winding);
			e.Graphics.DrawPolygon(pen, (Point[])Points.ToArray(typeof(Point)));
			brush.Dispose();
			pen.Dispose();
		}

		public override void MouseDown(IDesignSurface doc, MouseEventArgs e)
		{
			//don't create component out of area
			if (e.X>doc.Frame.Width || e.Y>doc.Frame.Height )
				return;
			if(doc.SnapToGrid)
			{
				int x,y;
				// Rounds to the nearest grid line: with a grid of 10, X 17 gives (17+5)/10*10 = 20
				// and X 14 gives 10.
				x=(e.X+doc.GridSize.Width/2)/doc.GridSize.Width*doc.GridSize.Width;
				y=(e.Y+doc.GridSize.Height/2)/doc.GridSize.Height*doc.GridSize.Height;
				e=new MouseEventArgs(e.Button,e.Clicks,x,y,e.Delta);
			}

			// Any button other than the left one abandons the tool and drops the unfinished
			// component.
			if(e.Button!=MouseButtons.Left)
			{
				doc.ResetTool();
				this._target=null;
				return;
			}
			if(Points.Count==0)
			{
				//尚未有任一繪圖點被選取時.
				//建立目前正在繪製的元件實體
				ComponentService componentService = (ComponentService) ServiceManager.GetService("ComponentService");
				this._target=
					componentService.CreateObject(this.ObjectID, doc.Project) as 
					SF_FillPolygon;
				if(this._target==null)
				{
					throw  new Exception("無法建立元件!");
				}
				this._target.SetProperty(DefaultProperty);
				Points.Add(new Point(e.X,e.Y));		//建立第一個固定的繪圖點
				Points.Add(new Point(e.X,e.Y));		//建立一個跟隨著滑鼠游標的繪圖點
			}
			else
			{
				// A click on the previous vertex finishes the shape, because the trailing point
				// then equals that vertex. A first click followed by a click on the same spot
				// leaves only two equal points, so drawing restarts instead.
				Point last = (Point)Points[_createStep];
				Point prev = (Point)Points[_createStep-1];
				if(last==prev)
				{
					//移除一個最後滑鼠所在點(跟隨著滑鼠游標的繪圖點)
					if(Points.Count>2)
						Points.RemoveAt(_createStep-1);
					else
					{
						//重新繪製
						Points.Clear();
						_createStep=0;
						this._target=null;
						return;
					}
					//重算畫圖元件草圖的外圍矩型
					Rectangle r=PointBounds();
					_target.Left=r.Left;
					_target.Top=r.Top;
					_target.Width=r.Width;
					_target.Height=r.Height;
					//將所有畫圖的繪圖點換算成目對元件的位置(相對於外圍矩型)
					foreach(Point p in Points)
					{
						// With the bounds from the example above, vertices (10,10), (30,10),
						// (20,40) become (0,0), (20,0), (10,30). Their vector points, divided by
						// Width 21 and Height 31, are about (0,0), (0.95,0), (0.48,0.97).
						_target.Points.Add(new Point((int)(p.X)-_target.Left,
													(int)(p.Y)-_target.Top));
						_target.VectorPoints.Add(new PointF((float)(p.X-_target.Left)/(float)_target.Width,
													(float)(p.Y-_target.Top)/(float)_target.Height));
					}
					//將繪圖元件草圖加入文件中
					doc.Frame.DesignerHost.Add(doc.Frame, _target);
					doc.Selections.Clear();
					doc.Selections.Add(new BaseComponent[]{_target});
					doc.FocusObject = _target;
					doc.ResetTool();
					//redraw the content
					doc.RedrawContent(true);
					Cmd_NewComponent c=new Cmd_NewComponent(_target,_target.Parent,doc.Frame.DesignerHost);
					doc.CommandHistory.Add(c);
					doc.OnDataChanged();
					_target = null;//讓暫存繪圖元件的欄位設為null
				}
				else
				{
					Points.Add(new Point(e.X,e.Y));		//建立另一個固定的繪圖點
				}
			}
			// After the first click _createStep is 1, the index of the trailing point.
			_createStep ++;
		}

		public override void MouseMove(IDesignSurface doc, MouseEventArgs e)
		{
			if(Points.Count == 0 || _createStep==0)
				return;

			//fit into screen
			if(doc.SnapToGrid)
			{
				int x,y;
				x=(e.X+doc.GridSize.Width/2)/doc.GridSize.Width*doc.GridSize.Width;
				y=(e.Y+doc.GridSize.Height/2)/doc.GridSize.Height*doc.GridSize.Height;
				e=new MouseEventArgs(e.Button,e.Clicks,x,y,e.Delta);
			}
			Point p = new Point(e.X,e.Y);
			// The point is clamped inside the frame before it replaces the trailing point and the
			// surface is redrawn.
			if(p.X<0)
				p.X=0;
			if(p.Y<0)
				p.Y=0;
			if(p.X>doc.Frame.Width)
				p.X=doc.Frame.Width-1;
			if(p.Y>doc.Frame.Height)
				p.Y=doc.Frame.Height-1;
			Points[_createStep]=new Point(p.X,p.Y);
			doc.RedrawContent(false);//繪畫windoc內容
		}

		public override void MouseUp(IDesignSurface doc, MouseEventArgs e)
		{
		}
	}
}
