/*
 * Provides the round drag handle for one vertex of a polygon component on a design surface. Adjust
 * centres the handle on the vertex at PointIndex, in surface coordinates. A left MouseDown on a
 * component that is not grouped starts a drag and takes a "before" memento. MouseMove then
 * replaces that vertex with the pointer position, snapped to the grid and clamped to the parent.
 * MouseUp rebases all points so their bounding box starts at 0,0, resizes and moves the component
 * to that box, recomputes VectorPoints and records an undoable command. Component and PointIndex
 * must be set before any mouse event reaches the handle.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Component
{
	public class DraggerPolygon : IDragger, IDesignAction
	{
		/// <summary>
		/// Top-left corner of the handle in surface coordinates; Adjust recomputes it from the
		/// vertex.
		/// </summary>
		private Point _Location = new Point(0,0);
		private Size  _Size = new Size(6,6);
		/// <summary>
		/// Component snapshots taken at MouseDown and MouseUp; together they form the undo command.
		/// </summary>
		private object _beforeMemento, _afterMemento;
		/// <summary>
		/// True from a left MouseDown on a component that is not grouped until MouseUp, or until a
		/// move arrives without the left button. MouseMove, MouseUp and the translucent drawing in
		/// Paint all depend on it.
		/// </summary>
		bool _start=false;
		public int PointIndex = 0;
		public SF_Polygon Component = null;

		/// <summary>
		/// Draws the image at native size with a colour matrix that keeps RGB and multiplies alpha
		/// by OpacityValue, so 0.5 halves every pixel's alpha.
		/// </summary>
		private void DrawTranslucent(System.Drawing.Graphics g,System.Drawing.Image image, int x, int y, float OpacityValue)
		{
			float[][] matrix = 
				{
					new float[]{1,0,0,0,0},
					new float[]{0,1,0,0,0},
					new float[]{0,0,1,0,0},
					new float[]{0,0,0,OpacityValue,0},
					new float[]{0,0,0,0,1}
				};

            ColorMatrix clrMatrix = new ColorMatrix(matrix);
			ImageAttributes imgAttributes = new ImageAttributes();
            imgAttributes.SetColorMatrix(clrMatrix);
			g.DrawImage(
				image,
				new Rectangle(x, y, image.Width, image.Height),
				0, 0, image.Width, image.Height,
				GraphicsUnit.Pixel,
				imgAttributes);
		}

		/// <summary>
		/// 判斷指定的點座標是否包含在Dragger內
		/// </summary>
		public bool Contains(Point point)
		{
			// Half-open test: with Location (10,10) and a 6x6 size, X 10 through 15 hits and X 16
			// misses.
			if (point.X >= Location.X && point.X < (Location.X + Size.Width))
				if (point.Y >= Location.Y && point.Y < (Location.Y + Size.Height))
					return true;
			return false;
		}

		/// <summary>
		/// 取得或設定Dragger的長寬
		/// </summary>
		public Size Size
		{
			get { return _Size; }
			set	{ _Size = value; }
		}

		/// <summary>
		/// 定位與調整自己的點座標
		/// </summary>
		public void Adjust()
		{
			if (Component == null)
				return;

			// Points are relative to the component's screen rectangle. Vertex (20,8), rect origin
			// (100,50) and size 6x6 give a handle location of (117,55), centred on the vertex.
			Point v = (Point)(Component.Points[PointIndex]);
			Point p = new Point(v.X,v.Y);

			Rectangle rect = Component.ScreenToRectangle;
			_Location.X = p.X - Size.Width / 2 + rect.Left;
			_Location.Y = p.Y - Size.Height / 2 + rect.Top;
		}

        public Point Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
		#region IDragger 成員
        private IDesignSurface _document;

		public IDesignSurface Document
		{
            get { return _document; }
			set 
			{
                _document = value;
			}
		}
		public void KeyDown(IDesignSurface doc, System.Windows.Forms.KeyEventArgs e)
		{

		}
		public void DesignTimeUninitial(IDesignSurface doc)
		{

		}
		public void DesignTimeInitial(IDesignSurface doc)
		{

		}
		
		/// <summary>
		/// 發生滑鼠按下事件時觸發
		/// </summary>
		public void MouseDown(IDesignSurface doc, System.Windows.Forms.MouseEventArgs e)
		{
			// Any other button, or a grouped component, clears a drag left over from before.
			if (e.Button == MouseButtons.Left && Component.IsGroup == false)
			{
				_start = true;
			}
			else
			{
				_start = false;
			}

			if (_start)
			{
				doc.HideSelection = true;
				// The component is hidden only for the forced redraw and Update, so that repaint
				// leaves it out; it is shown again before the memento.
				Component.Visible = false;
				doc.RedrawContent(true);
				((Control)doc).Update();
				Component.Visible = true;
				// Taken before any vertex changes, so it holds the undo state.
				_beforeMemento = Component.CreateMemento();
			}
		}
		
		/// <summary>
		/// 發生滑鼠移動事件時觸發
		/// </summary>
		public void MouseMove(IDesignSurface doc, System.Windows.Forms.MouseEventArgs e)
		{
			if (_start == false)
			{
				return;
			}
			
			// A move with the left button up ends the drag without a command, and vertices already
			// moved stay moved.
			if (e.Button != MouseButtons.Left)
			{
				_start = false;
				doc.RedrawContent(false);
				return;
			}
			
			int xx, yy;
			if(doc.SnapToGrid)
			{
				// Rounds to the nearest grid line by integer division: with grid 10, X 24 gives
				// (24+5)/10*10 = 20 and X 26 gives 30.
				xx = (e.X + doc.GridSize.Width / 2) / doc.GridSize.Width * doc.GridSize.Width;
				yy = (e.Y + doc.GridSize.Height / 2) / doc.GridSize.Height * doc.GridSize.Height;
				e = new MouseEventArgs(e.Button, e.Clicks, xx, yy, e.Delta);
			}

			Point p = new Point(e.X, e.Y);
			// Clamps to the parent's rectangle; Right and Bottom are exclusive, hence the -1.
			Rectangle rectDes = Component.Parent.ScreenToRectangle;
			if (p.X < rectDes.X)
				p.X = rectDes.X;
			if (p.Y < rectDes.Y)
				p.Y = rectDes.Y;
			if (p.X >= rectDes.Right)
				p.X = rectDes.Right - 1;

			if (p.Y >= rectDes.Bottom)
				p.Y = rectDes.Bottom - 1;

			Rectangle rect = Component.ScreenToRectangle;
			// Converts to component-relative coordinates, which can be negative; MouseUp rebases
			// them.
			Point v = new Point(p.X-rect.X,p.Y-rect.Y);

			// Removing and inserting at the same index replaces the vertex and keeps the vertex
			// order.
			Component.Points.RemoveAt(PointIndex);
			Point point = new Point(v.X,v.Y);
			Component.Points.Insert(PointIndex,point);
		}
		
		/// <summary>
		/// 發生滑鼠單擊事件時觸發
		/// </summary>
		public void MouseClick(IDesignSurface doc)
		{

		}
		
		/// <summary>
		/// 重繪事件時觸發
		/// </summary>
		public void Paint(IDesignSurface doc, System.Windows.Forms.PaintEventArgs e)
		{
			if (_start)
			{
				// Paints the component into a transparent bitmap the size of the frame, then
				// composites it at half opacity. The return skips the handle dot while dragging.
				Bitmap bmp = new Bitmap(doc.Frame.Width, doc.Frame.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				Graphics g = Graphics.FromImage(bmp);
				g.Clear(Color.FromArgb(0, 0, 0, 0));
				DrawingEventArgs evt = new DrawingEventArgs(g, doc.GridSize, doc.DisplyGrid, Rectangle.Empty, DrawMode.Design, doc.Project);
				Component.PaintWindow(evt);
				g.Dispose();
				DrawTranslucent(e.Graphics, bmp, 0, 0, 0.5f);
				bmp.Dispose();
                return;
			}
			
			if(doc.HideSelection == false)
			{
				// A blue dot with a white outline that fills the handle bounds.
				Brush drawBrush = new SolidBrush(Color.FromArgb(0,0,255));
				Pen drawPen = new Pen(Color.FromArgb(255,255,255));
				Graphics g = e.Graphics;
				g.FillEllipse(drawBrush, this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height);
				g.DrawEllipse(drawPen, this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height);
				drawBrush.Dispose();
				drawPen.Dispose();
			}
		}
		
		/// <summary>
		/// 發生鍵盤按鍵放開事件時觸發
		/// </summary>
		public void KeyUp(IDesignSurface doc, System.Windows.Forms.KeyEventArgs e)
		{

		}
		
		/// <summary>
		/// 發生滑鼠放開事件時觸發
		/// </summary>
		public void MouseUp(IDesignSurface doc, System.Windows.Forms.MouseEventArgs e)
		{
			if (_start == false)
			{
				return;
			}
			// Cleared before the redraw so Paint draws the handle again rather than the
			// translucent copy.
			_start = false;
			
			int xx, yy;
			if (doc.SnapToGrid)
			{
				xx = (e.X + doc.GridSize.Width / 2) / doc.GridSize.Width * doc.GridSize.Width;
				yy = (e.Y + doc.GridSize.Height / 2) / doc.GridSize.Height * doc.GridSize.Height;
				e = new MouseEventArgs(e.Button, e.Clicks, xx, yy, e.Delta);
			}

			// Bounding box of 1x1 cells, one per vertex: points (0,0) and (10,5) give (0,0,11,6).
			// Width and Height are therefore at least 1, and the divisions below are safe.
			Point  v = (Point)(Component.Points[0]);
			Rectangle rect = new Rectangle(v,new Size(1,1));

			foreach (Point point in Component.Points)
			{
				Rectangle r = new Rectangle(point,new Size(1,1));
				rect = System.Drawing.Rectangle.Union(rect,r);
			}
			// Shifting the component by the box origin while points shift the opposite way keeps
			// the shape on screen. With rect.X = -4, Left drops by 4 and each X rises by 4.
			Component.Left += rect.X;
			Component.Top += rect.Y;

			for(int i=0; i < Component.Points.Count; i++)
			{
				Point point = (Point)(Component.Points[i]);
				point.X -= rect.X;
				point.Y -= rect.Y;
				Component.Points[i] = point;
				// Each vertex becomes a fraction of the new size, for example X 10 over Width 11
				// is about 0.909. Because the box is one pixel wider than the span, the fractions
				// stay below 1.
				Component.VectorPoints[i] = new PointF ((float)point.X/rect.Width, (float)point.Y/rect.Height);
			}
			
			Component.Width = rect.Width;
			Component.Height = rect.Height;

			doc.HideSelection = false;
			doc.RedrawContent(true);
			// The before and after mementos go into a Cmd_SizeChange in the history, and then the
			// data change is signalled.
			_afterMemento = Component.CreateMemento();
			Cmd_SizeChange cmd = new Cmd_SizeChange(new BaseComponent[] { Component }, new object[] { _beforeMemento }, new object[] { _afterMemento });
			doc.CommandHistory.Add(cmd);
			doc.OnDataChanged();
		}
		
		public Cursor Cursor
		{
			get { return Cursors.SizeAll; }
		}
		
		/// <summary>
		/// 發生滑鼠雙擊事件時觸發
		/// </summary>
		public void MouseDoubleClick(IDesignSurface doc)
		{

		}
		
		/// <summary>
		/// 發生鍵盤按鍵事件時觸發
		/// </summary>
		public void KeyPress(IDesignSurface doc, System.Windows.Forms.KeyPressEventArgs e)
		{

		}
		
		public void PaintTo(Point pos, Graphics g)
		{

		}
		#endregion

	}
}
