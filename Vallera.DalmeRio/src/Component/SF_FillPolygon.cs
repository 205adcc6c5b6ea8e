/*
 * A polygon component whose outline is held twice. Points holds pixel positions relative to the
 * component's top-left corner, and VectorPoints holds fractions of its width and height. Changing
 * Width or Height, or calling Transform, rebuilds Points from VectorPoints at the current size, so
 * VectorPoints is the shape that carries through a resize. Paint fills and strokes a closed
 * winding path over Points, and IsRegion hit-tests the same path. Both lists are persisted, copied
 * into undo mementos, and exposed through one dragger per point.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Collections;
using System.Drawing.Drawing2D;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Filled polygon component.
	/// </summary>
	public class SF_FillPolygon : SF_Component , IAttributeXml
	{
		// members..
		private const int VERSION = 1100;

		/// <summary>
		/// Brush properties.
		/// </summary>
		public Vallera.DalmeRio.Property.Prop_Brush PropBrush 
		{
			get
			{
				return this._PropBrush;
			}
		}
		private Vallera.DalmeRio.Property.Prop_Brush _PropBrush;

		/// <summary>
		/// Pen properties.
		/// </summary>
		public Vallera.DalmeRio.Property.Prop_Pen PropPen
		{
			get
			{
				return this._PropPen;
			}
		}
		private Vallera.DalmeRio.Property.Prop_Pen _PropPen;

		/// <summary>
		/// Polygon points.
		/// </summary>
		public ArrayList Points = new ArrayList();
		/// <summary>
		/// Polygon points relative to the component size.
		/// </summary>
		public ArrayList VectorPoints = new ArrayList();

		//==============================================
		// construction
		//===============================================
		public SF_FillPolygon( ) : base( )
		{
			// The brush and pen objects are created once here, and the read-only properties hand
			// out these same instances.
			this._PropBrush = new Property.Prop_Brush();
			this._PropPen = new Prop_Pen();
		}

		protected override void OnSaveToStream(Vallera.DalmeRio.PersistentWriter writer, 
			ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// A fixed format number goes ahead of the brush and pen, and OnLoadFromStream reads it
			// back into version.
			writer.Write(2000);
			//----
			this._PropBrush.SaveToStream(writer, args);
			this._PropPen.SaveToStream(writer, args);

			//------
			writer.Write(Points.Count);
			// Each list is written as its count followed by its points, with Points before
			// VectorPoints, matching the load order. The foreach casts every element, so Points
			// may hold only Point values and VectorPoints only PointF values.
			foreach(Point p in Points)
			{
				writer.Write(p);
			}
			//--
			writer.Write(VectorPoints.Count);
			foreach(PointF p in VectorPoints)
			{
				writer.Write(p);
			}
		}

		protected override void OnLoadFromStream(Vallera.DalmeRio.PersistentReader reader, 
			ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			int version = reader.ReadInt32();

			//----
			this._PropBrush.LoadFromStream(reader, args);
			this._PropPen.LoadFromStream(reader, args);

			//---------
			int cnt = reader.ReadInt32();
			// New lists replace the old ones instead of clearing them, so any reference to a
			// previous list keeps its old contents.
			Points = new ArrayList();
			for(int i=0; i<cnt; i++)
			{
				Points.Add( reader.ReadPoint() );
			}

			//-----
			cnt = reader.ReadInt32();
			VectorPoints = new ArrayList();
			for(int i=0; i<cnt; i++)
			{
				VectorPoints.Add( reader.ReadPointF() );
			}
		}

		public override int Left
		{
			get { return base.Left; }
			set
			{
				// Moving only sets the location. The points are relative to the component, so they
				// need no change.
				this._Location.X = value;
			}
		}
		public override int Top
		{
			get { return base.Top; }
			set
			{
				this._Location.Y = value;
			}
		}
		public override int Width
		{
			get { return base.Width; }
			set
			{
				// The points are rebuilt only on a real change, after base.Width has updated the
				// size. Each coordinate is scaled and truncated. For example, vector point (0.5,
				// 0.25) on a 101 by 40 component gives 50.5 and 10, which becomes (50, 10).
				if(this.Width != value)
				{
					base.Width = value;
					
					Points.Clear();
					Point p;
					foreach(PointF pf in VectorPoints)
					{
						p = new Point(0, 0);
						p.X = (int) (pf.X * this._Size.Width);
						p.Y = (int) (pf.Y * this._Size.Height);
						Points.Add( p );
					}
				}
			}
		}
		public override int Height
		{
			get { return base.Height; }
			set
			{
				// This is the same rebuild as in Width, so a height change also recomputes each X
				// from the current width.
				if(this.Height != value)
				{
					base.Height = value;

					Points.Clear();
					Point p;
					foreach(PointF pf in VectorPoints)
					{
						p = new Point(0, 0);
						p.X = (int) (pf.X * this._Size.Width);
						p.Y = (int) (pf.Y * this._Size.Height);
						Points.Add( p );
					}
				}
			}
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;

			System.Drawing.Brush b = null;
			System.Drawing.Pen p = null;

			// The list is copied into a Point[] because GraphicsPath.AddLines takes an array.
			Point[] pts = (Point[])Points.ToArray(typeof(Point));
			for(int i=0; i<pts.Length; i++)
				pts[i] = new Point(pts[i].X , pts[i].Y);

			//------
			Color foreP = Vallera.DalmeRio.ImageProcess.ColorConvert(this.PropPen.ForeColor, 
				this.ColorType);
			Color fore = Vallera.DalmeRio.ImageProcess.ColorConvert(this.PropBrush.ForeColor, 
				this.ColorType);
			Color back = Vallera.DalmeRio.ImageProcess.ColorConvert(this.PropBrush.BackColor, 
				this.ColorType);

			//---
			GraphicsPath path = new GraphicsPath();
			// Winding fill mode also fills areas where the outline crosses itself, instead of
			// alternating filled and empty regions as the default Alternate mode does.
			path.FillMode = FillMode.Winding;
			path.AddLines(pts);
			// CloseFigure joins the last point back to the first, so both the fill and the stroke
			// form a closed shape.
			path.CloseFigure();

			//----
			switch(this.PropBrush.FillStyle)
			{
				// FillStyle 0 fills with a transparent brush and 1 with the brush fore color. From
				// 2 upward, the HatchStyle is FillStyle minus 2, drawn in the fore and back
				// colors; for example, FillStyle 2 gives HatchStyle.Horizontal.
				case 0:
					b = new SolidBrush(Color.Transparent);
					break;
				case 1:
					b = new SolidBrush(fore);
					break;
				default:
					if(this.PropBrush.FillStyle >= 2)
					{
						b = new HatchBrush((HatchStyle)(this.PropBrush.FillStyle - 2), 
							fore, back);
					}
					break;
			}

			//----
			switch(this.PropPen.Style)
			{
				// PenStyle.Nothing still creates a pen, so the later LineJoin and Dispose calls
				// always have one to work on.
				case PenStyle.Nothing:
					p = new Pen(Color.Transparent, this.PropPen.Width);
					break;
				case PenStyle.Solid:
				default:
					p = new Pen(foreP, this.PropPen.Width);					
					break;
			}
			// The Transparent pen style gets a transparent pen. Every other style is drawn with a
			// solid pen.
			p.LineJoin = LineJoin.Bevel;

			//--------
			RectangleF oldrectF = g.ClipBounds;

			// The clip is lifted while the path is filled and stroked, and the saved clip bounds
			// are restored afterward.
			g.ResetClip();
			g.FillPath(b, path);
			g.DrawPath(p, path);
			g.SetClip(oldrectF);

			//------------
			path.Dispose();
			b.Dispose();
			p.Dispose();

			// The border is painted last, on top of the polygon.
			this.PropBorder.Paint(g, this, new Point(0,0));
		}

		public override bool IsRegion(Point pos)
		{
			if( !this.Visible )
				return false;

			// The bounding-box test comes first, so the path is only built for positions inside
			// the component.
			if(pos.X >= this.Left && pos.X < this.Left + this.Width)
			{
				if(pos.Y >= this.Top && pos.Y < this.Top + this.Height)
				{
					Point[] pts = (Point[])Points.ToArray(typeof(Point));

					GraphicsPath path = new GraphicsPath();
					path.FillMode = FillMode.Winding;
					path.AddLines(pts);
					path.CloseFigure();

					//---
					Point p = new Point(pos.X - this.Left, pos.Y - this.Top);
					// With FillStyle 0, only a hit on the outline counts, tested with a pen 3
					// pixels wider than the set width (a width of 1 tests at 4). With FillStyle 1
					// or higher, the whole interior counts.
					int fillStyle = this.PropBrush.FillStyle;
					if(fillStyle == 0)
					{
						if(path.IsOutlineVisible(p, 
							new Pen(PropPen.ForeColor, PropPen.Width + 3)))
							return true;
					}
					else if(this.PropBrush.FillStyle >= 1)
					{
						if(path.IsVisible(p))
							return true;
					}
				}
			}
			//----------
			return false;
		}

		public override void GetDragger(ArrayList list)
		{
			base.GetDragger (list);
			//---
			for(int i=0; i<Points.Count; i++)
			{
				// One dragger is made per point, and each holds its index into Points and this
				// component.
				DraggerFIllPolygon d = new DraggerFIllPolygon();
				d.PointIndex = i;
				d.Component = this;
				list.Add(d);
			}
		}

		public override string GetDefaultName()
		{
			return "Polygon";
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			//------
			_PropBrush.BackColor = ImageProcess.ColorConvert(_PropBrush.BackColor, ColorType);
			_PropBrush.ForeColor = ImageProcess.ColorConvert(_PropBrush.ForeColor, ColorType);
			_PropPen.ForeColor = ImageProcess.ColorConvert(_PropPen.ForeColor, ColorType);
		}

		public override void Transform(Point loc, Size size)
		{
			base.Transform(loc, size);

			// After the base applies the new location and size, Points is rebuilt from
			// VectorPoints, as in the Width and Height setters.
			Points.Clear();
			Point p;
			foreach(PointF pf in VectorPoints)
			{
				p = new Point(0, 0);
				p.X = (int) (pf.X * this._Size.Width);
				p.Y = (int) (pf.Y * this._Size.Height);
				Points.Add( p );
			}
		}

		protected override object AllocateMemento() 
		{
			return new SF_PolygonMemento();
		}

		protected override void FillMemento(object value)
		{
			base.FillMemento (value);

			SF_PolygonMemento m = value as SF_PolygonMemento;
			if ( m == null )
				return ;
			// The memento receives arrays copied out of both lists, so later edits to the lists
			// leave it unchanged.
			m.Points = (Point[])Points.ToArray(typeof(Point));	
			m.VectorPoints = (PointF[])VectorPoints.ToArray(typeof(PointF));
		}

		public override void SetMemento(object memento) 
		{
			SF_PolygonMemento m = memento as SF_PolygonMemento;
			if ( m != null )
			{
				// Both lists are cleared and refilled in place, so existing references to them see
				// the restored points.
				Points.Clear();
				VectorPoints.Clear();
				Points.AddRange(m.Points);	
				VectorPoints.AddRange(m.VectorPoints);
			}

			base.SetMemento (memento);
		}
		public Stream GetXml()
		{
			// If the assembly has no embedded resource with this name, GetManifestResourceStream
			// returns null.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_FillPolygon.FillPolygonXml.xml");
		}
	}
}
