/*
 * Lets the designer drag a single vertex of a fill polygon by a small round handle centered on the
 * point at PointIndex. MouseDown snapshots the component's memento and hides the selection.
 * MouseMove snaps the pointer to the grid, clamps it inside the parent, and replaces the vertex in
 * component-relative coordinates. While dragging, Paint draws a half-transparent preview;
 * otherwise it draws the handle. MouseUp recomputes the polygon's bounding box, moves the
 * component so the points start at the box origin, and records a Cmd_SizeChange with the before
 * and after mementos. Adjust re-places the handle from the vertex's current position.
 */
using System.Drawing;
using System.Windows.Forms;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	public class DraggerFIllPolygon : IDragger, IDesignAction
	{
		/// <summary>
		/// _beforeMemento is captured in MouseDown and _afterMemento in MouseUp; the two are paired
		/// into one Cmd_SizeChange.
		/// </summary>
		object _beforeMemento;
		object _afterMemento;

		private Point _Location = new Point(0, 0);
		private Size _Size = new Size(6, 6);

		IDesignSurface _document;
		/// <summary>
		/// This is true only between a left-button MouseDown on a non-grouped component and the end
		/// of the drag, and it gates MouseMove, MouseUp and the preview in Paint.
		/// </summary>
		bool _start = false;

		/// <summary>
		/// PointIndex indexes Component.Points. Component must be set before mouse events, since
		/// MouseDown dereferences it without a null check.
		/// </summary>
		public int PointIndex;
		public SF_FillPolygon Component;

		// 某些 Component 支援 Translucend, 則在 Design-time
		// 也只須 Dragging 部份
		void DrawTranslucent(Graphics g, Image image, int x, int y, float OpacityValue )
		{
			// Identity matrix except the alpha row, which scales each pixel's alpha by
			// OpacityValue; 0.5 halves it.
			float[][] matrixItems = {   new float[] {1, 0, 0, 0, 0},
									   new float[] {0, 1, 0, 0, 0},
									   new float[] {0, 0, 1, 0, 0},
									   new float[] {0, 0, 0, OpacityValue, 0},
									   new float[] {0, 0, 0, 0, 1}};


			System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(matrixItems);

			// 建立Imagine屬性
			System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();


			// 設定繪圖轉換
			imgAttributes.SetColorMatrix(colorMatrix);

			g.DrawImage(image, new Rectangle(x, y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttributes);
		}
	


		public bool Contains(Point point)
		{
			// The hit test is half-open: with Location (10,10) and a 6x6 size, X from 10 to 15
			// hits and 16 misses.
			if (point.X >= Location.X)
				if (point.X < Location.X + Size.Width)
					if (point.Y >= Location.Y)
						if (point.Y < Location.Y + Size.Height)
							return true;
			return false;
		}

		public Size Size
		{
			get { return _Size; }
			set { _Size = value; }
		}

		public void Adjust()
		{
			if (Component == null)
				return;

			SF_FillPolygon fpg = Component;
			Point pt = (Point)fpg.Points[PointIndex];
			Point fix_p = new Point(pt.X, pt.Y);
			Rectangle rect = fpg.ScreenToRectangle;
			// Centers the handle on the vertex in screen coordinates; for example, vertex (20,30),
			// rect Left 100 and Top 50, and size 6 give location (117,77).
			_Location.X = fix_p.X - Size.Width/2 + rect.Left;
			_Location.Y = fix_p.Y - Size.Height /2 + rect.Top;
		}

		public Point Location
		{
			get { return _Location; }
			set { _Location = value; }
		}

		#region IDragger Members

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
			// Non-left buttons and grouped components never start a drag.
			if (e.Button != MouseButtons.Left || Component.IsGroup)
			{
				_start = false;
				return;
			}

			_start = true;

			// Remove the handle to prevent it painted (记得，绘回来)
			doc.HideSelection = true;

			// Remove the component to prevent it painted (记得，绘回来)
			Component.Visible = false;
			
			// Repaint prevenly to update the invisible component (记得，绘回来)
			doc.RedrawContent(true);
			((Control)doc).Update();
	
			// Show back the component
			Component.Visible = true;

			// Taken before any vertex changes, so undo restores the original shape.
			_beforeMemento = Component.CreateMemento();	
		}

		public void MouseMove(IDesignSurface doc, MouseEventArgs e)
		{
			if (!_start)
				return;

			// If the left button is no longer held, the drag ends here and the following MouseUp
			// returns early.
			if (e.Button != MouseButtons.Left)
			{
				_start = false;
				doc.RedrawContent(false);
				return;
			}
			if (doc.SnapToGrid)
			{
				int MiddleX = doc.GridSize.Width/2;
				int MiddleY = doc.GridSize.Height/2;
	
				// Rounds to the nearest grid line: with a grid of 10, X 14 gives (14+5)/10*10 =
				// 10, and X 15 gives 20.
				int X = (e.X + MiddleX) / doc.GridSize.Width * doc.GridSize.Width;
				int Y = (e.Y + MiddleY) / doc.GridSize.Height * doc.GridSize.Height;

				e = new MouseEventArgs(e.Button, e.Clicks, X, Y, e.Delta);		
			}

			//　判斷是否超出視窗範圍
			Point pt = new Point(e.X, e.Y);
			Rectangle rect = Component.Parent.ScreenToRectangle;
			// Right and Bottom are exclusive, so clamping to Right-1 and Bottom-1 keeps the vertex
			// inside the parent.
			if (pt.X < rect.X)
				pt.X = rect.X;
			if (pt.Y < rect.Y)
				pt.Y = rect.Y;
			if (pt.X >= rect.Right)
				pt.X = rect.Right - 1;
			if (pt.Y >= rect.Bottom)
				pt.Y = rect.Bottom - 1;



			SF_FillPolygon fpg = Component;
			Rectangle frectangle = fpg.ScreenToRectangle;

			// Vertices are stored relative to the component's screen rectangle.
			Point fix_p = new Point(pt.X - frectangle.X, pt.Y - frectangle.Y);

			// Removing and then inserting at the same index replaces the vertex while keeping
			// point order.
			fpg.Points.RemoveAt(PointIndex);
			Point p = new Point(fix_p.X,fix_p.Y);
			fpg.Points.Insert(PointIndex, p);	
		}

		public void MouseClick(IDesignSurface doc)
		{
		}

		public void Paint(IDesignSurface doc, PaintEventArgs e)
		{
			if (_start)
			{
				// The component is painted onto a transparent bitmap, which is then blended at 50%
				// opacity so the surface beneath stays visible.
				Bitmap bmp = new Bitmap(doc.Frame.Width, doc.Frame.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
				Graphics tmpGraphics = Graphics.FromImage( bmp );
				tmpGraphics.Clear( System.Drawing.Color.FromArgb( 0, 0, 0, 0 ) );

				DrawingEventArgs e1 = new DrawingEventArgs(tmpGraphics, doc.GridSize, doc.DisplyGrid, Rectangle.Empty, DrawMode.Design, doc.Project);
				Component.PaintWindow(e1);

				tmpGraphics.Dispose();

				DrawTranslucent( e.Graphics, bmp, 0, 0, 0.5f );
				bmp.Dispose();
			}
			else
			{
				// The handle is shown only while the selection isn't hidden.
				if ( doc.HideSelection == false )
				{
					System.Drawing.Brush brush = new SolidBrush(Color.FromArgb(0,0,255));
					System.Drawing.Pen pen = new Pen(Color.FromArgb(255,255,255));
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

			// Change the location of component
			if (doc.SnapToGrid)
			{
				int MiddleX = doc.GridSize.Width/2;
				int MiddleY = doc.GridSize.Height/2;
	
				int X = (e.X + MiddleX) / doc.GridSize.Width * doc.GridSize.Width;
				int Y = (e.Y + MiddleY) / doc.GridSize.Height * doc.GridSize.Height;

				e = new MouseEventArgs(e.Button, e.Clicks, X, Y, e.Delta);		
			}

			SF_FillPolygon fpg = Component;

			// The bounding box is the union of 1x1 rectangles, seeded with the first point, so
			// Points needs at least one entry. For example, (5,8) and (20,3) give X 5, Y 3, width
			// 16 and height 6.
			Point pt0 = (Point)fpg.Points[0];
			Rectangle rectOld = new Rectangle(pt0, new Size(1,1));

			foreach (Point pt in fpg.Points)
			{
				Rectangle rectTemp = new Rectangle(pt, new Size(1, 1));
				rectOld = Rectangle.Union(rectOld, rectTemp);
			}
			// The component moves by the box origin and each point moves back by the same amount,
			// so the shape stays in place on screen and the smallest coordinates become 0; for
			// example, (5,8) becomes (0,5).
			Component.Left += rectOld.X;
			Component.Top += rectOld.Y;

			
			for (int i = 0; i < fpg.Points.Count; i++)
			{
				Point point = (Point)fpg.Points[i];
				point.X -= rectOld.X;
				point.Y -= rectOld.Y;
				fpg.Points[i] = point;

				// vector
				fpg.VectorPoints[i] = new PointF((float)point.X/(float)rectOld.Width, (float)point.Y/(float)rectOld.Height);
			}
			fpg.Width  = rectOld.Width;
			fpg.Height = rectOld.Height;
			// Redraw to repaint the component

			doc.HideSelection = false;
			doc.RedrawContent(true);
			_afterMemento = Component.CreateMemento();

			// Insert into the command history
			BaseComponent[] components = new BaseComponent[] { Component };
			object[] beforeMementos = new object[] { _beforeMemento };
			object[] afterMementos = new object[] { _afterMemento };
			// Pushing the command makes the vertex edit undoable as a single step.
			Cmd_SizeChange ccsd = new Cmd_SizeChange(components, beforeMementos, afterMementos);
			doc.CommandHistory.Add(ccsd);

			// Notify the designer changes
			doc.OnDataChanged();
		}

		public Cursor Cursor
		{
			get { return Cursors.SizeAll; }
		}

		public void MouseDoubleClick(IDesignSurface doc) { }

		public void KeyPress(IDesignSurface doc, KeyPressEventArgs e) { }

		#endregion

		#region IDragger Members


		public void PaintTo(System.Drawing.Point pos, System.Drawing.Graphics g)
		{
		}

		#endregion

	}

}
