/*
 * A multi-line drawing component that holds two parallel point lists. VectorPoints are scale
 * factors relative to the component size, and Points are the pixel positions derived from them. A
 * size change through Width, Height or Transform rebuilds Points from VectorPoints, so
 * VectorPoints is the source and Points is derived. Points drive painting, hit testing and one
 * dragger per vertex. Both lists are written to and read from the stream and captured in mementos
 * for undo and redo.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class SF_Polygon : Vallera.DalmeRio.Component.SF_Component, IAttributeXml
	{

		private const int VERSION				= 1100;

		/// <summary>
		/// Supplies the colour, width and style used when drawing and hit testing.
		/// </summary>
		private Prop_Pen _propPen = null;
		//|--------------------------------
		public Prop_Pen PropPen
		{
			get{return _propPen;}
		}
		//|--------------------------------
		public System.Collections.ArrayList Points = new ArrayList();
		/// <summary>
		/// Each entry is multiplied by the current size to give the matching entry in Points.
		/// </summary>
		public System.Collections.ArrayList VectorPoints = new ArrayList();

		public SF_Polygon()
		{
			_propPen = new Prop_Pen();
		}

		#region utility
		/// <summary>
		/// Writes the base data, a version number, the pen, then a count and the entries for Points
		/// and then VectorPoints. OnLoadFromStream reads in exactly this order, so the two methods
		/// must change together.
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);

			//version
			writer.Write(2000);

			//save our own properties
			_propPen.SaveToStream(writer, args);	

			writer.Write(Points.Count);
			foreach(Point p in Points)
			{
				writer.Write(p);
			}

			writer.Write(VectorPoints.Count);
			foreach(PointF p in VectorPoints)
			{
				writer.Write(p);
			}
		}

		/// <summary>
		/// The version read here does not change how the rest is read. Both lists are replaced with
		/// newly built ones.
		/// </summary>
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);

			//version
			int ver = reader.ReadInt32();

			_propPen.LoadFromStream(reader, args);

			int n = reader.ReadInt32();
			Points = new ArrayList();
			for(int i=0; i<n; i++)
			{
				Points.Add(reader.ReadPoint());
			}

			n = reader.ReadInt32();
			VectorPoints = new ArrayList();
			for(int i=0; i<n; i++)
			{
				VectorPoints.Add(reader.ReadPointF());
			}

		}

		#endregion

		#region Properties

		public override int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				// Points are rebuilt only when the width really changes, and only after the base
				// setter has updated _Size.
				if (Width != value)
				{
					base.Width  = value;

					Points.Clear();

					Point thePoint;
					foreach(PointF p in VectorPoints)
					{
						thePoint = new Point(0,0);
						// Example: vector point (0.5, 0.25) at size 200x80 becomes (100, 20). The
						// int cast truncates, so 0.333 × 100 gives 33.
						thePoint.X = (int)(p.X * this._Size.Width);
						thePoint.Y = (int)(p.Y * this._Size.Height);

						Points.Add(thePoint);
					}
				}
			}
		}

		public override int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				if (Height != value)
				{
					base.Height  = value;

					// Same rebuild as in Width, so after this Points holds one pixel point per
					// vector point.
					Points.Clear();
					Point thePoint;
					foreach(PointF p in VectorPoints)
					{
						thePoint = new Point(0,0);
						thePoint.X = (int)(p.X * this._Size.Width);
						thePoint.Y = (int)(p.Y * this._Size.Height);

						Points.Add(thePoint);
					}
				}
			}
		}

		#endregion

		#region IAttributeXml
		public Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Polygon.PolygonXml.xml");
		}
		#endregion

		#region draw
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;

			//line color
			Color penColor = ImageProcess.ColorConvert(this.PropPen.ForeColor, base.ColorType);

			Pen pen = null;

			switch (this.PropPen.Style)
			{
				case PenStyle.Nothing:
					// The Nothing style still draws, but with a transparent pen, so the line is
					// invisible while the border is still painted.
					pen = new Pen(Color.Transparent, this.PropPen.Width);
					break;

				case PenStyle.Solid:
				default:
					pen = new Pen(penColor, this.PropPen.Width);
					break;
			}

			Point[] ps = (Point[]) this.Points.ToArray(typeof(Point));

			// The clip is saved and removed so lines drawn past it are still shown. It is restored
			// before the border is painted.
			RectangleF rect = g.ClipBounds;
			g.ResetClip();

			pen.LineJoin = LineJoin.Bevel;
			Point[] point = new Point[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				point[i] = new Point(ps[i].X, ps[i].Y);

			// DrawLines draws an open polyline through consecutive points. No segment joins the
			// last point back to the first.
			g.DrawLines(pen, point);

			g.SetClip(rect);

			PropBorder.Paint(g , this ,  new Point(0,0));

			pen.Dispose();
		}
		#endregion

		#region Point Test
		/// <summary>
		/// First does a cheap bounding-box test. It then converts the point to local coordinates
		/// and tests it against the outline only, with a pen 5 pixels wider than the drawn one (a
		/// width of 1 tests as 6), so clicks inside the shape do not hit.
		/// </summary>
		public override bool IsRegion(Point pos)
		{
			bool result = false;
			if (!this.Visible) 
				return false;	

			if (pos.X >= this.Left && 
				pos.X < this.Left + this.Width &&
				pos.Y >= this.Top &&
				pos.Y < this.Top + this.Height)
			{
				GraphicsPath gp = new GraphicsPath();

				Point[] ps = (Point[]) this.Points.ToArray(typeof(Point));
				
				gp.AddLines(ps);
				pos.X -= this.Left;
				pos.Y -= this.Top;
				if (gp.IsOutlineVisible(pos , new Pen(this.PropPen.ForeColor , this.PropPen.Width + 5)))
					result = true;

				gp.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Adds one vertex dragger per point after the base draggers. Each dragger's PointIndex is
		/// that point's position in Points.
		/// </summary>
		public override void GetDragger(System.Collections.ArrayList list)
		{
			base.GetDragger (list);

			for (int i=0;i<Points.Count;i++)
			{
				DraggerPolygon d = new DraggerPolygon();
				d.PointIndex = i;
				d.Component = this;

				list.Add(d);
			}
		}
		#endregion

		public override string GetDefaultName()
		{
			return "MultiLine";
		}

		#region Memento
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();

			// Converts the pen colour to the new colour depth so it stays consistent with the
			// display setting.
			this._propPen.ForeColor = ImageProcess.ColorConvert(this._propPen.ForeColor, base.ColorType);
		}

		protected override object AllocateMemento()
		{
			return new SF_PolygonMemento();
		}

		protected override void FillMemento(object value)
		{
			base.FillMemento (value);

			SF_PolygonMemento memento = value as SF_PolygonMemento;
			if(memento == null) return;
			
			// Stores array copies of both lists, so later edits to the lists do not change the
			// memento.
			memento.Points = (Point[]) this.Points.ToArray(typeof(Point));
			memento.VectorPoints = (PointF[]) this.VectorPoints.ToArray(typeof(PointF));
		}

		public override void SetMemento(object memento)
		{
			// When the value is not a polygon memento, the point lists stay as they are and only
			// the base state is restored.
			SF_PolygonMemento m = memento as SF_PolygonMemento;
			
			if(m != null)
			{
				this.Points.Clear();
				this.VectorPoints.Clear();

				this.Points.AddRange(m.Points);
				this.VectorPoints.AddRange(m.VectorPoints);
			}
			base.SetMemento (memento);
		}
		/// <summary>
		/// Resizing through Transform rebuilds Points from VectorPoints at the new size, just as
		/// the Width and Height setters do.
		/// </summary>
		public override void Transform(Point loc , Size size)
		{
			base.Transform (loc, size);

			this.Points.Clear();

			Point thePoint;
			foreach(PointF p in VectorPoints)
			{
				thePoint = new Point(0,0);
				thePoint.X = (int)(p.X * this._Size.Width);
				thePoint.Y = (int)(p.Y * this._Size.Height);

				Points.Add(thePoint);
			}
		}
		#endregion
	}
}
