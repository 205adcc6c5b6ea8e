/*
 * Draws a rectangle component in one of three shapes chosen by RectangleType: 0 is a plain
 * rectangle, 1 has rounded corners built from four arcs, and 2 has cut corners built as an
 * eight-point polygon. The fill comes from PropBrush and the outline from PropPen, and every shape
 * is inset by half the pen width so that the stroke stays inside the component's bounds. Paint
 * builds the shapes at the local origin, while IsRegion builds them at Left and Top to hit-test
 * points in screen coordinates. Persistence writes a version and then the rectangle, brush and pen
 * properties, and loading must read them back in that same order.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio;
namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// ïŋ―ïŋ―ïŋ―Îķïŋ―ïŋ―ïŋ―
	/// </summary>
	public class SF_Rectangle : SF_Component, IAttributeXml
	{
		private const int VERSION = 1000;
		public bool FillFlag=true;
		public bool PenFlag=true;

		private Prop_Rectangle  _propRectangle ;
		public Prop_Rectangle PropRectangle
		{
			get{ return _propRectangle; }
			set{ _propRectangle = value; }
		}

		private Prop_Brush   _propBrush ;
		/// <summary>
		/// ïŋ―Ũąïŋ―ïŋ―ïŋ―ïŋ―Ô
		/// </summary>
		public Prop_Brush PropBrush { get { return _propBrush; }  }

		private Prop_Pen _propPen ;
		/// <summary>
		/// ïŋ―ïŋ―Ęūïŋ―ïŋ―ïŋ―ïŋ―Ô
		/// </summary>
		public Prop_Pen PropPen { get { return _propPen; }  }

		public SF_Rectangle()
		{
			_propBrush = new Prop_Brush();
			_propPen = new Prop_Pen();
			_propRectangle = new Prop_Rectangle();
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);

			// The value written is 2000. OnLoadFromStream reads this Int32 but does not use it, so
			// the property blocks carry no version-dependent layout.
			writer.Write(VERSION + 1000);
			_propRectangle.SaveToStream(writer, args);
			_propBrush.SaveToStream(writer, args);
			_propPen.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);

			int version = reader.ReadInt32();

			_propRectangle.LoadFromStream(reader, args);
			_propBrush.LoadFromStream(reader, args);
			_propPen.LoadFromStream(reader, args);
		}

		/// <summary>
		/// ïŋ―Ð¶Ïģïŋ―ïŋ―Îĩïŋ―Ížïŋ―ïŋ―ïŋ―Ðąßŋïŋ―Ý·ïŋ―ïŋ―Ä·Įąïŋ―ïŋ―ïŋ―Ízïŋ―Îŧïŋ―ïŋ―0~100%
		/// </summary>
		/// <returns>ïŋ―ïŋ―Ížïŋ―Ä·ïŋ―ïŋ―ÏåšŊïŋ―ïŋ―GraphicsPath</returns>
		private GraphicsPath CountCutDrawRectangle(Point origin)
		{
			Point p = origin ;			//ïŋ―ïŋ―ÍžÆĩïŋ―Ę―ïŋ―ÆĢïŋ―ïŋ―ïŋ―ïŋ―Ãŧïŋ―ïŋ―ïŋ―ïŋ―
			GraphicsPath path = new GraphicsPath() ;
			//ïŋ―õīĶĢïŋ―8 ïŋ―Äĩïŋ―Îŧïŋ―ïŋ―
			int FPx = this.Width * this._propRectangle.Width / 100;
			int FPy = this.Height * this._propRectangle.Height / 100;
			
			// The points run from the top of the left edge, across the top and down the right
			// side, then back along the bottom. Each is inset by half the pen width, and the -1
			// terms keep the last pixel column and row inside Width and Height.
			Point[]  ps = new Point[8]
								   { new Point(p.X + this.PropPen.Width / 2,p.Y+this.PropPen.Width / 2+FPy-1),
									 new Point(p.X + this.PropPen.Width / 2+FPx-1,p.Y+this.PropPen.Width / 2),
									 new Point(p.X + this.PropPen.Width / 2+this.Width-this.PropPen.Width-FPx-1,p.Y+this.PropPen.Width / 2),
									 new Point(p.X + this.Width-this.PropPen.Width / 2-1,p.Y+this.PropPen.Width / 2+FPy+1),
									 new Point(p.X + this.Width-this.PropPen.Width / 2-1,p.Y+this.Height-FPy-this.PropPen.Width / 2-1),
									 new Point(p.X + this.Width-FPx-this.PropPen.Width / 2-1,p.Y+this.Height-this.PropPen.Width / 2-1),
									 new Point(p.X + this.PropPen.Width / 2+FPx,p.Y+this.Height-this.PropPen.Width / 2-1),
									 new Point(p.X + this.PropPen.Width / 2,p.Y+this.Height-FPy-this.PropPen.Width / 2-1)
								   } ;
			
			path.AddPolygon(ps);
			return path;
		}
		/// <summary>
		/// ïŋ―Ð¶Ïģïŋ―ïŋ―Îĩïŋ―Ížïŋ―ïŋ―ïŋ―Ðąßŋïŋ―Ý·ïŋ―ïŋ―Ä·Įąïŋ―ïŋ―ïŋ―Ízïŋ―Îŧïŋ―ïŋ―0~100%
		/// </summary>
		/// <returns>ïŋ―ïŋ―Ížïŋ―Ä·ïŋ―ïŋ―ÏåšŊïŋ―ïŋ―GraphicsPath</returns>
		private GraphicsPath CountArcDrawRectangle(Point origin)
		{
			Point p = origin ;			//ïŋ―ïŋ―ÍžÆĩïŋ―Ę―ïŋ―ÆĢïŋ―ïŋ―ïŋ―ïŋ―Ãŧïŋ―ïŋ―ïŋ―ïŋ―
			GraphicsPath path = new GraphicsPath() ;
			//ïŋ―õīĶĢïŋ―8 ïŋ―Äĩïŋ―Îŧïŋ―ïŋ―
			int FPx = this.Width * (this._propRectangle.Width*2) / 100;
			int FPy = this.Height * (this._propRectangle.Height*2) / 100;
			//ÔēČĶïŋ―ßīïŋ―ïŋ―ÔķŲĢïŋ―Öą·ïŋ―ïŋ―DrawArc
			int wy = FPx - this.PropPen.Width * 2 ;
			int wx = FPy - this.PropPen.Width * 2;
			if(wy <= 0) wy = 1;
			if(wx <= 0) wx = 1;
			path = new GraphicsPath();
			// The arcs go clockwise from the top-left corner (start 180, 270, 0, then -270, which
			// is the same as 90), each sweeping 90 degrees. CloseAllFigures joins their ends with
			// the straight edges.
			path.AddArc(p.X + this.PropPen.Width / 2,p.Y+this.PropPen.Width / 2,wy,
						wx,180,90) ;	//ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Įĩïŋ―ÔēČĶ
			path.AddArc(p.X + this.Width-wy-this.PropPen.Width / 2-1 ,p.Y+this.PropPen.Width / 2,wy,
						wx,270,90) ;	//ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Įĩïŋ―ÔēČĶ
			path.AddArc(p.X + this.Width-wy-this.PropPen.Width / 2-1,
						p.Y+this.Height-wx-this.PropPen.Width / 2-1,wy,
						wx,0,90) ;	//ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Įĩïŋ―ÔēČĶ
			path.AddArc(p.X + this.PropPen.Width / 2,p.Y+this.Height-wx-this.PropPen.Width / 2-1,wy,
						wx,-270,90) ;	//ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Įĩïŋ―ÔēČĶ
			path.CloseAllFigures() ;
			return path;
		}
		/// <summary>
		/// ïŋ―Ðķïŋ―ïŋ―ïŋ―ęĩ―ïŋ―Į·ïŋ―ïŋ―ïŋ―ïŋ―Úēïŋ―ïŋ―ïŋ―Ðąßŋïŋ―ïŋ―ïŋ―ïŋ―ÍŲąïŋ―ïŋ―ïŋ―ïŋ―Úĩïŋ―Îŧïŋ―ïŋ―
		/// </summary>
		/// <param name="pos">ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―</param>
		/// <returns>ïŋ―Į·ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―</returns>
		public override bool IsRegion(Point pos)
		{  
			if (!this.Visible)
				return false;
    
			// The cheap bounding-box test comes first, so the shape path is built only for points
			// inside the component's rectangle.
			if(pos.X >= this.Left && pos.X < this.Left + this.Width&&
				pos.Y >= this.Top && pos.Y < this.Top + this.Height)
			{
				GraphicsPath path = null ;
				switch(_propRectangle.RectangleType)
				{
					case 0:
						path = new GraphicsPath() ;
						path.AddRectangle( new Rectangle(this.Left+this.PropPen.Width / 2,this.Top+this.PropPen.Width / 2,
							this.Width-this.PropPen.Width,this.Height-this.PropPen.Width));
						break ;
					case 1:
						path = CountArcDrawRectangle(new Point(this.Left,this.Top));
						break;
					case 2:
						path = CountCutDrawRectangle(new Point(this.Left,this.Top));
						break;
				}
				// With FillStyle 0 there is no fill, so a point hits only when it lies on the
				// outline drawn with the pen width. Any filled style counts the whole interior as
				// a hit.
				switch(PropBrush.FillStyle)
				{
					case 0:
						if(path.IsOutlineVisible(pos,new Pen(PropPen.ForeColor,PropPen.Width)))
							return true;
						else
							break;
					default:
						if(PropBrush.FillStyle>=1)
							if (path.IsVisible(pos))   //ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ÆīÓ°ïŋ―ïŋ―ïŋ―Ðķïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Î―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Úĩïŋ―,ïŋ―ïŋ―ïŋ―ïŋ―Ęĩïŋ―Äĩïŋ―
								return true;
					break;
				}
				path.Dispose();
			}
			return false;
		}

		/// <summary>
		/// ïŋ―ïŋ―ÍžÆĩïŋ―īĶĢïŋ―ïŋ―ïŋ―ïŋ―ÔķÏķĐžïŋ―ïŋ―ÔĩÄ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Îšïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ý·ïŋ―ïŋ―ïŋ―
		/// </summary>
		/// <param name="e"></param>
		public override void Paint(DrawingEventArgs e)
		{
			Point p = new Point(0, 0);
			GraphicsPath path=null ;
			Brush brush = null;
			Graphics g = e.Graphics;

			Color fColor = ImageProcess.ColorConvert(	PropBrush.ForeColor, ColorType );
			Color bColor = ImageProcess.ColorConvert(	PropBrush.BackColor, ColorType );
			// FillStyle 0 fills with a transparent brush and 1 fills with the brush fore color.
			// From 2 upward the value is shifted into a HatchStyle, so 2 maps to HatchStyle 0
			// (Horizontal).
			switch(PropBrush.FillStyle)
			{
				case 0:
					brush =new SolidBrush(Color.Transparent);	break;
				case 1:
					brush =new SolidBrush(fColor);	break;
				default:
					if(PropBrush.FillStyle >= 2)
					{
						brush=new System.Drawing.Drawing2D.HatchBrush(
							(HatchStyle)(PropBrush.FillStyle-2),fColor,bColor);
					}
					break;
			}

			int rs = _propRectangle.RectangleType;
			switch(rs)
			{
				case 0:	//ïŋ―ïŋ―ïŋ―Î·ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
					g.FillRectangle(brush,p.X+this.PropPen.Width / 2+1,p.Y+this.PropPen.Width / 2+1,
									Width-this.PropPen.Width,Height-this.PropPen.Width);
					break ;
				case 1:	//ïŋ―ïŋ―ïŋ―Îąïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
					// The path built here for shapes 1 and 2 is kept and used again to stroke the
					// outline below, and is disposed once both are done.
					path = CountArcDrawRectangle(new Point(0,0));
					g.FillPath(brush,path) ;
					break;
				case 2:	//ïŋ―ÐĩĮūïŋ―ïŋ―Î·ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
					path = CountCutDrawRectangle(new Point(0,0));
					g.FillPath(brush,path) ;
					break;
			}
			brush.Dispose();

			fColor=ImageProcess.ColorConvert(	PropPen.ForeColor, ColorType );
			bColor=ImageProcess.ColorConvert(	PropPen.BackColor, ColorType );
			//ïŋ―ïŋ―ïŋ―Îąßŋïŋ―ïŋ―ïŋ―ïŋ―
			if(PropPen.Style != PenStyle.Nothing)
			{
				System.Drawing.Pen pen = new System.Drawing.Pen(fColor,PropPen.Width);
				switch(_propRectangle.RectangleType)
				{
					case 0:	//ïŋ―ïŋ―ïŋ―Î·ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
						g.DrawRectangle(pen,p.X+this.PropPen.Width / 2,p.Y+this.PropPen.Width / 2,Width-this.PropPen.Width,Height-this.PropPen.Width);
						break;
					case 2:	//ïŋ―ÐĩĮūïŋ―ïŋ―Î·ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
						g.DrawPath(pen,path);
						break;
					case 1:	//ïŋ―ïŋ―ïŋ―Îąïŋ―ïŋ―ïŋ―ïŋ―ïŋ―
						g.DrawPath(pen,path);
						break;
				}
				pen.Dispose();
			}
			if(path!=null)
				path.Dispose();
			// The component border is painted last, so it lies on top of the fill and the outline.
			PropBorder.Paint(g, this, new Point(0, 0));
		}
		/// <summary>
		/// ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ęūïŋ―ïŋ―ïŋ―ČąäŧŊïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ęĩïŋ―ïŋ―ïŋ―Îĩïŋ―ïŋ―ïŋ―ÉŦïŋ―ïŋ―Ōŧïŋ―ÂĢïŋ―ïŋ―Óĩïŋ―Æ―ŨĐïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―ïŋ―Ęđïŋ―Ã°ïŋ―ïŋ―
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			// The stored colors are rewritten through the same ColorType conversion that Paint
			// uses, so the saved values match what is shown at the new color depth.
			_propBrush.BackColor = ImageProcess.ColorConvert(_propBrush.BackColor, ColorType);
			_propBrush.ForeColor = ImageProcess.ColorConvert(_propBrush.ForeColor, ColorType);
			_propPen.ForeColor = ImageProcess.ColorConvert(_propPen.ForeColor, ColorType);
		}
		public Stream GetXml()
		{
			// Returns the embedded XML resource stream, which the caller must dispose.
			// GetManifestResourceStream returns null if no resource has this name.
			return GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Rectangle.RectangleXml.xml");
		}
		public override string GetDefaultName()
		{
			return "Rectangle";
		}
	}
}
