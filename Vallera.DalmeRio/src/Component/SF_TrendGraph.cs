/*
 * Renders a design-time preview of a trend graph component and stores its settings. Four property
 * objects hold all the state: general, X axis, Y axis and series curves. They are written and read
 * in a fixed order after the base component data, and every paint reads them directly. Paint first
 * sizes the bands that labels, titles and an optional scroll bar need. It then draws, in order,
 * scales and grid, freshly generated sample series, limit lines, the inner border, titles and the
 * outer border, so that each later layer covers the earlier ones. Tag enumeration and search walk
 * the same settings to report tag IDs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using System.IO;
using System.ComponentModel;

using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.GraphTemplate;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 趨勢圖
	/// </summary>
	public class SF_TrendGraph : SF_Component, IAttributeXml
	{
		private const int VERSION = 1000;

		/// <summary>
		/// Dash pattern of 3 units on and 3 off. It is applied together with _dashstyle to any grid
		/// line or series pen whose style is Dash.
		/// </summary>
		private float[] _dashpattern = new float[]{3,3};
		private const DashStyle _dashstyle = DashStyle.Dash;
		/// <summary>
		/// Indexed by Axis.DateFormat - 1, so 0 means no date line. The chosen pattern text itself
		/// is drawn as the label placeholder; it is not used to format a date.
		/// </summary>
		private string[] DataFormat = new string[]{"yyyy/mm/dd","mm/dd/yyyy","dd/mm/yyyy"};
		/// <summary>
		/// Indexed by Axis.TimeFormat - 1 in the same way, so 0 hides the time line.
		/// </summary>
		private string[] TimeFormat = new string[]{"hh:mm:ss","hh:mm","mm:ss"};
		/// <summary>
		/// Height in pixels of the strip reserved for the scroll bar in HistoricalChart style.
		/// Paint moves the plot down by it, and GetAddWidth counts it in the band below the plot so
		/// the plot height still fits.
		/// </summary>
		private int ScrollBarWidth = 18;

		//use for SamplingCtl
		private Prop_SamplingGeneral _propgeneral;
		private Prop_SamplingAxis _propXaxis;
		private Prop_SamplingAxis _propYaxis;
		private Prop_SamplingSeriesCurve _propcurve;

		public SF_TrendGraph()
		{
			// The four property objects must exist before InsertOriginData runs, because it writes
			// its defaults through them.
			_propgeneral = new Prop_SamplingGeneral();
			_propXaxis = new Prop_SamplingAxis();
			_propYaxis = new Prop_SamplingAxis();
			_propcurve = new Prop_SamplingSeriesCurve();
			InsertOriginData();
		}

		/// <summary>
		/// Replacing one of these objects takes effect at the next paint, since every draw helper
		/// reads the backing field at call time.
		/// </summary>
		public Prop_SamplingGeneral PropSamplingGeneral
		{
			get {return _propgeneral;}
			set {_propgeneral = value;}
		}

		public Prop_SamplingAxis PropSamplingXAxis
		{
			get {return _propXaxis;}
			set {_propXaxis = value;}
		}

		public Prop_SamplingAxis PropSamplingYAxis
		{
			get {return _propYaxis;}
			set {_propYaxis = value;}
		}

		public Prop_SamplingSeriesCurve PropSamplingSeriesCurve
		{
			get {return _propcurve;}
			set {_propcurve = value;}
		}

		#region IO
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			// Order is base data, an int marker, then the general, X axis, Y axis and curve
			// blocks. OnLoadFromStream reads in exactly this order, so any reordering or insertion
			// must be made in both methods together or stored data will be misread.
			base.OnSaveToStream (writer, args);
			writer.Write(2000);
			_propgeneral.SaveToStream(writer,args);
			_propXaxis.SaveToStream(writer,args);
			_propYaxis.SaveToStream(writer,args);
			_propcurve.SaveToStream(writer,args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			// The marker is read only to advance the stream; its value is not checked.
			reader.ReadInt32();
			_propgeneral.LoadFromStream(reader,args);
			_propXaxis.LoadFromStream(reader,args);
			_propYaxis.LoadFromStream(reader,args);
			_propcurve.LoadFromStream(reader,args);
		}
		#endregion

		#region Draw Symbol
		/// <summary>
		/// draw Circle
		/// </summary>
		public void DrawCircle(Graphics g,Point p,Size CircleSize,Color CircleColor,Color Transparence,bool IsSpread)
		{
			// The shape is filled in both branches. With IsSpread true it is filled with its own
			// color; otherwise it is filled with the Transparence color, which DrawSeriesPoint
			// sets to the chart background, so it looks hollow and hides a series line passing
			// under it. The outline is then drawn in the shape color, with p as the top-left
			// corner of the bounding box.
			Brush b = null;
			if(IsSpread)
			{
				b = new SolidBrush(CircleColor);
			}
			else
			{
				b = new SolidBrush(Transparence);
			}
			g.FillEllipse(b,p.X,p.Y,CircleSize.Width,CircleSize.Height);			
			Pen pen = new Pen(CircleColor);
			g.DrawEllipse(pen,p.X,p.Y,CircleSize.Width,CircleSize.Height);
		}
		/// <summary>
		/// draw rectangle
		/// </summary>
		public void DrawRectangle(Graphics g,Point p,Size RectangleSize,Color RectColor,Color Transparence,bool IsSpread)
		{
			// Same fill-then-outline scheme as DrawCircle, applied to the rectangle whose top-left
			// corner is p.
			Brush b = null;
			if(IsSpread)
			{
				b = new SolidBrush(RectColor);
			}
			else
			{
				b = new SolidBrush(Transparence);
			}
			g.FillRectangle(b,p.X,p.Y,RectangleSize.Width,RectangleSize.Height);
			Pen pen = new Pen(RectColor);
			g.DrawRectangle(pen,p.X,p.Y,RectangleSize.Width,RectangleSize.Height);
		}
		/// <summary>
		/// draw trangle
		/// </summary>
		public void DrawTrangle(Graphics g,Point p,Size TrangleSize,ArrowType type,Color TrangleColor,Color Transparence,bool IsSpread)
		{
			Point[] Location = null;
			// MDSize is the x offset of the apex. Example: size 8x8 at (10,10) gives Up vertices
			// (10,18), (14,10), (18,18) and Down vertices (10,10), (18,10), (14,18). Location is
			// assigned only for Up and Down, which are the two values DrawSeriesPoint passes.
			int MDSize = TrangleSize.Width / 2;
			switch(type)
			{
				case ArrowType.Up:
					Location = new Point[]{new Point(p.X,p.Y + TrangleSize.Height),
											  new Point(p.X + MDSize,p.Y),
											  new Point(p.X + TrangleSize.Width,p.Y + TrangleSize.Height)};
					break;
				case ArrowType.Down:
					Location = new Point[]{new Point(p.X,p.Y),
											  new Point(p.X + TrangleSize.Width,p.Y),
											  new Point(p.X + MDSize,p.Y + TrangleSize.Height)};
					break;
			}
			Brush b = null;
			if(IsSpread)
			{
				b = new SolidBrush(TrangleColor);
			}
			else
			{
				b = new SolidBrush(Transparence);
			}
			g.FillPolygon(b,Location);
			Pen pen = new Pen(TrangleColor);
			g.DrawPolygon(pen,Location);
		}
		/// <summary>
		/// draw rhombus
		/// </summary>
		public void DrawRhombus(Graphics g,Point p,Size RhombusSize,Color RhombusColor,Color Transparence,bool IsSpread)
		{
			// The vertices are the midpoints of the four sides of the bounding box. For example,
			// 8x6 at (0,0) gives (0,3), (4,0), (8,3), (4,6).
			int Hsize = RhombusSize.Width / 2;
			int VSize = RhombusSize.Height / 2;
			Point[] Location = new Point[]{new Point(p.X,p.Y + VSize),
											  new Point(p.X + Hsize,p.Y),
											  new Point(p.X + RhombusSize.Width,p.Y + VSize),
											  new Point(p.X + Hsize,p.Y + RhombusSize.Height)};
			Brush b = null;
			if(IsSpread)
			{
				b = new SolidBrush(RhombusColor);
			}
			else
			{
				b = new SolidBrush(Transparence);
			}
			g.FillPolygon(b,Location);
			Pen pen = new Pen(RhombusColor);
			g.DrawPolygon(pen,Location);
		}
		/// <summary>
		/// draw butterfly
		/// </summary>
		public void DrawButterfly(Graphics g,Point p,Size ButterflySize,Color ButterflyColor,Color Transparence,bool IsSpread)
		{
			// The path runs up the left edge, diagonally down to the bottom-right, up the right
			// edge, then diagonally back to the bottom-left. The two crossing diagonals form two
			// triangles that meet at the center: a bow-tie with vertical ends.
			GraphicsPath path = new GraphicsPath();
				
			Point Start = new Point(p.X,p.Y + ButterflySize.Height);
			Point End = new Point(p.X,p.Y);
			path.AddLine(Start,End);

			Start = new Point(p.X,p.Y);
			End = new Point(p.X + ButterflySize.Width,p.Y + ButterflySize.Height);					
			path.AddLine(Start,End);

			Start = new Point(p.X + ButterflySize.Width,p.Y + ButterflySize.Height);
			End = new Point(p.X + ButterflySize.Width, p.Y);					
			path.AddLine(Start, End);

			Start = new Point(p.X + ButterflySize.Width, p.Y);
			End = new Point(p.X, p.Y + ButterflySize.Height);					
			path.AddLine(Start,End);

			Brush br = null;
			if(IsSpread)
			{
				br = new SolidBrush(ButterflyColor);
			}
			else
			{
				br = new SolidBrush(Transparence);
			}
			g.FillPath(br,path);
			Pen pen = new Pen(ButterflyColor);

			g.DrawPath(pen,path);
		}
		/// <summary>
		/// draw 'X'
		/// </summary>
		public void DrawX(Graphics g,Point p,Size XSize,Color XColor)
		{
			// Two diagonals run corner to corner of the bounding box. This symbol is outline only,
			// with no fill or background color.
			Pen pen = new Pen(XColor);
			Point Start = new Point(p.X,p.Y);
			Point End = new Point(p.X + XSize.Width,p.Y + XSize.Height);
			g.DrawLine(pen,Start,End);
			Start = new Point(p.X,p.Y + XSize.Height);
			End = new Point(p.X + XSize.Width,p.Y);
			g.DrawLine(pen,Start,End);
		}
		#endregion

		#region Draw Frame
		private int GetLanguageIndex()
		{			
			// Index into _propgeneral.TextFonts.Fonts; without a designer host, font 0 is used.
			// Every text measure and draw in the class goes through this.
			if(this.DesignerHost != null)
			{
				return this.DesignerHost.Project.LangIndex;				
			}
			return 0;
		}

		#region Draw3D (Slider Use)
		private void DrawLevelUpPart(Graphics g,PointF p,int solidwidth,float CBheigth,float CBwidth,Color color)
		{
			// Fills the light bevel of a raised box at p, of size CBwidth by CBheigth. The bevel
			// is a band solidwidth thick along the top and left edges, mitred at the top-right and
			// bottom-left corners. A box of zero or negative width draws nothing.
			if(CBwidth <= 0)
				return;
			GraphicsPath path = new GraphicsPath();
			
			PointF start = new PointF(p.X,p.Y);
			PointF end = new PointF(p.X + CBwidth,p.Y);
			path.AddLine(start,end);

			start = new PointF(p.X + CBwidth,p.Y);
			end = new PointF(p.X + CBwidth - solidwidth,p.Y + solidwidth);					
			path.AddLine(start,end);

			start = new PointF(p.X + CBwidth - solidwidth,p.Y + solidwidth);
			end = new PointF(p.X + solidwidth,p.Y + solidwidth);					
			path.AddLine(start, end);

			start = new PointF(p.X + solidwidth,p.Y + solidwidth);
			end = new PointF(p.X + solidwidth,p.Y + CBheigth - solidwidth);					
			path.AddLine(start, end);

			start = new PointF(p.X + solidwidth,p.Y + CBheigth - solidwidth);
			end = new PointF(p.X ,p.Y + CBheigth);					
			path.AddLine(start,end);

			start = new PointF(p.X, p.Y);
			end = new PointF(p.X,p.Y + CBheigth);					
			path.AddLine(start,end);

			g.FillPath(new SolidBrush(color),path);
		}
		private void DrawLevelDownPart(Graphics g,PointF p,int solidwidth,float CBheigth,float CBwidth,Color color)
		{
			// Dark counterpart of DrawLevelUpPart, covering the band along the bottom and right
			// edges. Callers draw the light part first and then this one to make a raised button.
			if(CBwidth <= 0)
				return;
			GraphicsPath path = new GraphicsPath();
			
			PointF start = new PointF(p.X,p.Y + CBheigth);
			PointF end = new PointF(p.X + CBwidth,p.Y + CBheigth);
			path.AddLine(start,end);

			start = new PointF(p.X,p.Y + CBheigth);
			end = new PointF(p.X + solidwidth,p.Y + CBheigth - solidwidth);					
			path.AddLine(start,end);

			start = new PointF(p.X + solidwidth,p.Y + CBheigth - solidwidth);
			end = new PointF(p.X + CBwidth - solidwidth,p.Y + CBheigth - solidwidth);					
			path.AddLine(start, end);

			start = new PointF(p.X + CBwidth - solidwidth,p.Y + solidwidth);
			end = new PointF(p.X + CBwidth - solidwidth,p.Y + CBheigth - solidwidth);					
			path.AddLine(start, end);

			start = new PointF(p.X + CBwidth - solidwidth,p.Y + solidwidth);
			end = new PointF(p.X + CBwidth,p.Y);					
			path.AddLine(start,end);

			start = new PointF(p.X + CBwidth, p.Y);
			end = new PointF(p.X + CBwidth,p.Y + CBheigth);					
			path.AddLine(start,end);
			g.FillPath(new SolidBrush(color),path);
		}
		#endregion

		/// <summary>
		/// 畫出水平Scroll Bar
		/// </summary>
		private void DrawHScrollBar(Graphics g,PointF p,SizeF size)
		{
			// End buttons are squares of side size.Height - 1, inset by 1 pixel, with 2-pixel
			// bevels in white and dark gray on a light gray track.
			float butwidth = size.Height - 1;
			Pen pen = new Pen(Color.Black);
			Brush grayBrush = new SolidBrush(Color.FromArgb(204,204,204));
			Brush whiteBrush = new SolidBrush(Color.FromArgb(255,255,255));
			Color L2 = Color.FromArgb(255,255,255);
			Color L3 = Color.FromArgb(64,64,64);
			//scroll bar
			g.FillRectangle(grayBrush,p.X,p.Y,size.Width,size.Height);

			PointF butpoint = new PointF(p.X + 1,p.Y+ 1);
			DrawLevelUpPart(g,butpoint,2,butwidth,butwidth,L2);
			DrawLevelDownPart(g,butpoint,2,butwidth,butwidth,L3);

			g.DrawRectangle(pen,p.X,p.Y,size.Height,size.Height);
			// DrawArrow's Right case places the apex at the left, so this left-end button shows a
			// left-pointing triangle. The butwidth passed is size.Height + 1.
			DrawArrow(g,p,RoundOff(size.Height + 1),ArrowDirection.Right);

			//Thumb
			g.FillRectangle(whiteBrush,p.X + size.Height + 1,p.Y,size.Width - size.Height * 2,size.Height);
			butpoint = new PointF(p.X + size.Height + 1,p.Y);
			SizeF Butsize = new SizeF((size.Width - size.Height * 2) / 2,size.Height);
			RectangleF butrect = new RectangleF(butpoint,Butsize);
			g.FillRectangle(grayBrush,butrect);
			g.DrawRectangle(pen,p.X + size.Height + 1,p.Y,(size.Width - size.Height * 2) / 2,size.Height);

			butpoint = new PointF(butpoint.X + 1,butpoint.Y + 1);
			DrawLevelUpPart(g,butpoint,2,Butsize.Height - 1,Butsize.Width - 1,L2);
			DrawLevelDownPart(g,butpoint,2,Butsize.Height - 1,Butsize.Width - 1,L3);

			//横
			butpoint = new PointF(p.X + size.Width - butwidth,p.Y + 1);
			DrawLevelUpPart(g,butpoint,2,butwidth,butwidth,L2);
			DrawLevelDownPart(g,butpoint,2,butwidth,butwidth,L3);

			g.DrawRectangle(pen,p.X + size.Width - butwidth - 1,p.Y,size.Height,size.Height);
			butpoint = new PointF(p.X + size.Width - butwidth - 1,p.Y);
			DrawArrow(g,butpoint,RoundOff(size.Height + 1),ArrowDirection.Left);

			// The outer frame is drawn last so it sits over the button and thumb edges.
			g.DrawRectangle(pen,p.X,p.Y,size.Width,size.Height);
		}
		/// <summary>
		/// draw arrowdirection
		/// </summary>
		private void DrawArrow(Graphics g,PointF p,int butwidth,ArrowDirection direction)
		{
			GraphicsPath path = new GraphicsPath();
			Brush blackbr = new SolidBrush(Color.Black);
			Pen pen = new Pen(Color.Black,2);
			// butwidth is an int, so 2 * butwidth / 7 and butwidth / 2 are integer divisions done
			// before conversion to float. Example: butwidth 19 gives an inset of 5 and a middle of
			// 9, so the triangle spans 5 to 14 on each axis.
			float hsize = 2 * butwidth / 7;
			float vsize = 2 * butwidth / 7;

			PointF start,end;
			switch(direction)
			{
				case ArrowDirection.Up:
					start = new PointF(p.X + hsize,p.Y + (butwidth - vsize));
					end = new PointF(p.X + butwidth / 2,p.Y + vsize);
					path.AddLine(start,end);

					start = new PointF(p.X + butwidth / 2,p.Y + vsize);
					end = new PointF(p.X + (butwidth- hsize),p.Y + (butwidth - vsize));					
					path.AddLine(start,end);

					start = new PointF(p.X + (butwidth - hsize),p.Y + (butwidth - vsize));
					end = new PointF(p.X + hsize ,p.Y + (butwidth - vsize));					
					path.AddLine(start,end);

					break;
				case ArrowDirection.Down:
					start = new PointF(p.X + hsize,p.Y + vsize);
					end = new PointF(p.X + (butwidth - hsize),p.Y + vsize);
					path.AddLine(start,end);

					start = new PointF(p.X + (butwidth- hsize),p.Y + vsize);
					end = new PointF(p.X + butwidth / 2,p.Y + (butwidth - vsize));					
					path.AddLine(start,end);

					start = new PointF(p.X + butwidth / 2,p.Y + (butwidth - vsize));
					end = new PointF(p.X + hsize ,p.Y + vsize);					
					path.AddLine(start,end);

					break;
				case ArrowDirection.Left:
					start = new PointF(p.X + hsize,p.Y + vsize);
					end = new PointF(p.X + (butwidth - hsize),p.Y + butwidth / 2);
					path.AddLine(start,end);

					start = new PointF(p.X + (butwidth- hsize),p.Y + butwidth / 2);
					end = new PointF(p.X + hsize ,p.Y + (butwidth - vsize));					
					path.AddLine(start,end);

					start = new PointF(p.X + hsize ,p.Y + (butwidth - vsize));
					end = new PointF(p.X + hsize ,p.Y + vsize);					
					path.AddLine(start,end);

					// Bar one pixel right of the triangle's base, drawn with the 2-pixel pen. It
					// goes straight to g rather than into the filled path.
					start = new PointF(p.X + (butwidth- hsize) + 1,p.Y + vsize);
					end = new PointF(p.X + (butwidth- hsize) + 1,p.Y + (butwidth - vsize));
					g.DrawLine(pen,start,end);
					break;
				case ArrowDirection.Right:
					start = new PointF(p.X + hsize ,p.Y + butwidth / 2);
					end = new PointF(p.X + (butwidth- hsize),p.Y + vsize);					
					path.AddLine(start,end);

					start = new PointF(p.X + (butwidth- hsize),p.Y + vsize);
					end = new PointF(p.X + (butwidth- hsize),p.Y + (butwidth - vsize));					
					path.AddLine(start,end);

					start = new PointF(p.X + (butwidth- hsize),p.Y + (butwidth - vsize));
					end = new PointF(p.X + hsize,p.Y + butwidth / 2);					
					path.AddLine(start,end);

					// Matching bar one pixel left of the base for the Right case.
					start = new PointF(p.X + hsize - 1,p.Y + vsize);
					end = new PointF(p.X + hsize - 1,p.Y + (butwidth - vsize));
					g.DrawLine(pen,start,end);

					break;
			}
			g.FillPath(blackbr,path);
		}

		public void DrawScale(Graphics g,Prop_SamplingAxis Axis,RectangleF rect,bool IsXAxis)
		{
			// SunScale is the total number of tick positions: every major tick plus
			// MinorScale.Count minor ticks in each gap. Example: 3 major and 4 minor give (3 - 1)
			// * 4 + 3 = 11 positions, spaced a tenth of the extent apart. The spacing divides by
			// SunScale - 1, so at least two major ticks are needed for a finite spacing.
			int SunScale = (Axis.MajorScale.Count - 1) * Axis.MinorScale.Count + Axis.MajorScale.Count;
			// Ticks start at the bottom-left corner. Y positions step upward from the bottom, and
			// X positions step rightward.
			PointF start = new PointF(rect.X,rect.Y + rect.Height);
			PointF end =  PointF.Empty;
			PointF GridEnd =  PointF.Empty;
			Pen pen = null;
			Pen GridPen = null;
			float Length = 0;
			if(!IsXAxis)
				Length = (float)rect.Height / (float)(SunScale - 1);
			else
				Length = (float)rect.Width / (float)(SunScale - 1);

			for(int i = 0 ; i < SunScale ; i++)
			{				
				if(!IsXAxis)
					start.Y = rect.Y + rect.Height - Length * i;
				else
					start.X = rect.X + Length * i;

				// A major tick falls every MinorScale.Count + 1 positions; in the example above,
				// at positions 0, 5 and 10.
				if(i % (Axis.MinorScale.Count + 1) == 0)
				{
					if(Axis.MajorScale.IsUse)
					{
						pen = new Pen(Axis.MajorScale.LineColor,Axis.MajorScale.Thickness);
						if(!IsXAxis)
							end = new PointF(rect.X - Axis.MajorScale.Length,start.Y);
						else
							end = new PointF(start.X,rect.Y + rect.Height + Axis.MajorScale.Length);
						g.DrawLine(pen,start,end);
					}
					else //畫出來的部份
					{
						// With major ticks off, end is set on the axis line itself so the label
						// still has an anchor point.
						if(!IsXAxis)
							end = new PointF(rect.X,start.Y);
						else
							end = new PointF(start.X,rect.Y + rect.Height);
					}
					// Labels appear only at major positions. The count passed is the position
					// index i, so label values are spread over all SunScale positions.
					DrawRightText(g,Axis,end,SunScale,i,IsXAxis);
					//畫出垂直格線
					//第一條與最後一條的垂直線的顏色等於邊框的顏色所以不用畫
					if(i != 0 && i != SunScale - 1)
					{
						if(Axis.MajorScale.IsUseGridLine)
						{
							GridPen = new Pen(Axis.MajorScale.GridLineColor,Axis.MajorScale.GridLineThickness);
							if(Axis.MajorScale.GridLineStyle == LineStyles.Dash)
							{		
								GridPen.DashStyle = _dashstyle;
								GridPen.DashPattern = _dashpattern;
							}
							if(!IsXAxis)
								GridEnd = new PointF(rect.X + rect.Width,start.Y);
							else
								GridEnd = new PointF(start.X,rect.Y);

							g.DrawLine(GridPen,start,GridEnd);
						}
					}
				}
				else
				{
					if(Axis.MinorScale.IsUse)
					{
						pen = new Pen(Axis.MinorScale.LineColor,Axis.MinorScale.Thickness);
						if(!IsXAxis)
							end = new PointF(rect.X - Axis.MinorScale.Length,start.Y);
						else
							end = new PointF(start.X,rect.Y + rect.Height + Axis.MinorScale.Length);
						g.DrawLine(pen,start,end);
					}
					// Minor grid lines need no end check, because by the tick formula the first
					// and last positions are major.
					if(Axis.MinorScale.IsUseGridLine)
					{
						GridPen = new Pen(Axis.MinorScale.GridLineColor,Axis.MinorScale.GridLineThickness);
						if(Axis.MinorScale.GridLineStyle == LineStyles.Dash)
						{
							GridPen.DashStyle = _dashstyle;
							GridPen.DashPattern = _dashpattern;
						}
						if(!IsXAxis)
							GridEnd = new PointF(rect.X + rect.Width,start.Y);
						else
							GridEnd = new PointF(start.X,rect.Y);

						g.DrawLine(GridPen,start,GridEnd);
					}
				}
			}
		}

		private void DrawRightText(Graphics g,Prop_SamplingAxis Axis,PointF setp,int SunScale,int count,bool IsXAxis)
		{
			if(!Axis.IsUseLabel)
				return;
			switch(Axis.LabelStyle)
			{
				case LabelStyle.Number:
					string BottomText = null;
					// BottomText is a mask of ValueLength '#' characters with a dot DotSet places
					// from the right. For example, ValueLength 4 and DotSet 1 give "###.#". DotSet
					// must not exceed ValueLength.
					for(int i = 0 ; i < Axis.ValueLength ; i++)
					{
						BottomText += "#";
					}
					if(Axis.DotSet != 0)
					{
						BottomText = BottomText.Insert(Axis.ValueLength - Axis.DotSet,".");
					}
					// When both limits have Type 0, every major label shows its computed value.
					// With only the maximum nonzero, only the minimum end (count 0) shows a value.
					// With only the minimum nonzero, only the maximum end shows one. All other
					// labels, and every label when both are nonzero, show the mask.
					if(Axis.MaxLimit.Type == 0 && Axis.MinLimit.Type == 0)
					{
						DrawString(g,setp,GetShowText(Axis,SunScale,count),SunScale,count,IsXAxis);
					}
					else if(Axis.MaxLimit.Type != 0 && Axis.MinLimit.Type == 0)
					{
						if(count == 0)
							DrawString(g,setp,GetShowText(Axis,SunScale,count),SunScale,count,IsXAxis);
						else
							DrawString(g,setp,BottomText,SunScale,count,IsXAxis);
					}
					else if(Axis.MaxLimit.Type == 0 && Axis.MinLimit.Type != 0)
					{
						if(count == SunScale - 1)
							DrawString(g,setp,GetShowText(Axis,SunScale,count),SunScale,count,IsXAxis);
						else
							DrawString(g,setp,BottomText,SunScale,count,IsXAxis);
					}
					else
					{
						DrawString(g,setp,BottomText,SunScale,count,IsXAxis);
					}
					break;
				case LabelStyle.DataAndTime:
					// Date and time are 1-based indexes into the format tables. When both are set,
					// the time text is placed one line height below the date text, measured with
					// the current language font.
					if(Axis.DateFormat - 1 >= 0)
						DrawString(g,setp,DataFormat[Axis.DateFormat - 1],SunScale,count,IsXAxis);
					if(Axis.TimeFormat - 1 >= 0)
					{
						int index = GetLanguageIndex();
						SizeF size = g.MeasureString("0",_propgeneral.TextFonts.Fonts[index]);
						PointF p = setp;
						if(Axis.DateFormat != 0)
							p = new PointF(setp.X,setp.Y + size.Height);
						DrawString(g,p,TimeFormat[Axis.TimeFormat - 1],SunScale,count,IsXAxis);
					}
					break;
			}
		}

		private void DrawString(Graphics g,PointF p,string DrawText,int SunScale,int count,bool IsXAxis)
		{
			// Places text relative to the tick end p so end labels stay within the plot span. On
			// the X axis, the first label starts at p, the last ends at p, and the others are
			// centered on it. On the Y axis, text sits left of p: the bottom label is drawn above
			// p, the top one below it, and the others are vertically centered.
			int index = GetLanguageIndex();
			SizeF size = g.MeasureString(DrawText,_propgeneral.TextFonts.Fonts[index]);
			Brush b = new SolidBrush(_propgeneral.TextColor);
			PointF strat;
			if(IsXAxis)
			{
				if(count == 0)
					strat = new PointF(p.X,p.Y);
				else if(count == SunScale - 1)
					strat = new PointF(p.X - size.Width,p.Y);
				else
					strat = new PointF(p.X - size.Width / 2,p.Y);
			}
			else
			{
				if(count == 0)
					strat = new PointF(p.X - size.Width,p.Y - size.Height);
				else if(count == SunScale - 1)
					strat = new PointF(p.X - size.Width,p.Y);
				else
					strat = new PointF(p.X - size.Width,p.Y - size.Height / 2);
			}
			g.DrawString(DrawText,_propgeneral.TextFonts.Fonts[index],b,strat);
		}

		private void DrawTitle(Graphics g,Prop_SamplingAxis Axis,RectangleF rect,bool IsXAxis)
		{
			if(!Axis.IsUseTitle)
				return;
			// For the X axis, the title is centered on rect horizontally and raised from the
			// component's bottom edge by its text height and MarginBottom, so rect.Y is expected
			// to be the control top. For the Y axis, the start point is the plot's vertical middle
			// plus half the text width, so the upward-rotated text ends up centered.
			int index = GetLanguageIndex();
			SizeF size = g.MeasureString(Axis.TitleText,_propgeneral.TextFonts.Fonts[index]);
			PointF p = PointF.Empty;
			float width = 0;
			if(IsXAxis)
			{				
				width = rect.Width / 2;
				p = new PointF(rect.X + (width - size.Width / 2),rect.Y + Height - size.Height - _propgeneral.MarginBottom);
				g.DrawString(Axis.TitleText,_propgeneral.TextFonts.Fonts[index],new SolidBrush(_propgeneral.TextColor),p);
			}
			else
			{
				width = rect.Height / 2;
				p = new PointF(rect.X,rect.Y + (width + (size.Width) / 2));				
				DrawVerticalText(g,p,Axis.TitleText);
			}
		}

		private void DrawVerticalText(Graphics g,PointF Startp,string DrawText)
		{
			int index = GetLanguageIndex();
			Brush b = new SolidBrush(_propgeneral.TextColor);
			// Saves the current transform, moves to Startp and rotates -90 degrees so the text
			// reads bottom to top from Startp. The transform is then restored so later drawing is
			// not rotated.
			Matrix m = g.Transform;
			g.TranslateTransform(Startp.X,Startp.Y);
			g.RotateTransform(-90);
			g.DrawString(DrawText,_propgeneral.TextFonts.Fonts[index],b,0,0);
			g.Transform = m;
		}

		private void DrawYLimitLine(Graphics g,YLimitStructure Limit,RectangleF rect,bool IsMax)
		{
			if(!Limit.IsUse)
				return;
			// When both limits are on and at least one is not Type 1, a Type 1 limit is skipped.
			// As a result, Type 1 lines are drawn only alone or as a pair.
			if(_propgeneral.YMaxLimit.IsUse && _propgeneral.YMinLimit.IsUse)
			{
				if(_propgeneral.YMaxLimit.LimitSet.Type != 1 || _propgeneral.YMinLimit.LimitSet.Type != 1)
				{
					if(Limit.LimitSet.Type == 1)
						return;
				}
			}
			Pen pen = new Pen(Limit.LineColor,Limit.Thickness);
			PointF start = PointF.Empty;
			PointF end =  PointF.Empty;			
			if(Limit.LimitSet.Type == 1 || _propYaxis.MaxLimit.Type == 1 || _propYaxis.MinLimit.Type == 1)
			{
				float y = 0;
				if(IsMax)
				{
					y = rect.Height / 6;
				}
				else
				{
					y = rect.Height / 6 * 5;
				}
				start = new PointF(rect.X,rect.Y + y);
				end = new PointF(rect.X + rect.Width,rect.Y + y);
			}
			else
			{
				// Otherwise the line sits at the constant's proportional height above the bottom.
				// Example: axis 0 to 100, limit 80 and plot height 200 give height 160, so the
				// line is 40 pixels below the top. A zero axis span puts the line on the bottom
				// edge. Math.Abs keeps the offset positive, so a limit of 130 lands 60 pixels
				// below the top.
				int size = _propYaxis.MaxLimit.Constant - _propYaxis.MinLimit.Constant;
				float height = 0;
				if(size == 0)
					height = 0;
				else
					height = ((float)(Limit.LimitSet.Constant - _propYaxis.MinLimit.Constant) * rect.Height) / (float)size;
				start = new PointF(rect.X,rect.Y + Math.Abs(rect.Height - height));
				end = new PointF(rect.X + rect.Width,rect.Y + Math.Abs(rect.Height - height));
			}
			g.DrawLine(pen,start,end);
		}

		private void DrawSeriesPoint(Graphics g,RectangleF rect,CurveStructure source)
		{
			if(!source.IsDrawPoints)
				return;
			// Points whose X exceeds RandomRange.Y are skipped. Each marker is centered on its
			// mapped position: its top-left is the position minus half the marker size, using
			// integer halves, with pixel Y measured down from the bottom of rect.
			for(int i = 0 ; i < source.XPointValues.Length ; i++)
			{
				if(source.XPointValues[i] > _propcurve.RandomRange.Y)
					continue;
				else
				{
					float x = this.GetSeriesAddValue(rect,source.XPointValues[i],true);
					float y = this.GetSeriesAddValue(rect,source.YPointValues[i],false);
					int start1 = RoundOff(rect.X + x - source.PointWidth / 2);
					int start2 = RoundOff(rect.Y + rect.Height - y - source.PointHeight / 2);
					Point p = new Point(start1,start2);
					Size size = new Size(source.PointWidth,source.PointHeight);
					switch(source.PointStyle)
					{
						case PointStyle.Circle:
							// The chart background is passed as the unfilled color, so hollow
							// markers mask the series line drawn before them.
							this.DrawCircle(g,p,size,source.PointColor,PropSamplingGeneral.ChartBackColor,source.PointIsSpread);
							break;
						case PointStyle.Triangle:		
							this.DrawTrangle(g,p,size,ArrowType.Up,source.PointColor,PropSamplingGeneral.ChartBackColor,source.PointIsSpread);
							break;
						case PointStyle.Rectangle:	
							this.DrawRectangle(g,p,size,source.PointColor,PropSamplingGeneral.ChartBackColor,source.PointIsSpread);
							break;
						case PointStyle.Rhombus:
							this.DrawRhombus(g,p,size,source.PointColor,PropSamplingGeneral.ChartBackColor,source.PointIsSpread);
							break;
						case PointStyle.InvertedTriangle:
							this.DrawTrangle(g,p,size,ArrowType.Down,source.PointColor,PropSamplingGeneral.ChartBackColor,source.PointIsSpread);
							break;
						case PointStyle.XSymbol:
							this.DrawX(g,p,size,source.PointColor);
							break;
						case PointStyle.Bow:
							this.DrawButterfly(g,p,size,source.PointColor,PropSamplingGeneral.ChartBackColor,source.PointIsSpread);
							break;
					}
				}
			}
		}

		private void DrawSeriesLine(Graphics g,RectangleF rect,CurveStructure source,int Count)
		{
			if(!source.IsDrawLine)
				return;
			int j = 0;
			// Each segment stores its two end points. The end of one segment and the start of the
			// next are the same point unless that end was pinned, so DrawLines draws one joined
			// polyline. At least two X values are needed, since DrawLines requires two points.
			Point[] Linep = new Point[(source.XPointValues.Length - 1) * 2];
			for(int i = 0 ; i < source.XPointValues.Length - 1 ; i++)
			{
				float x = this.GetSeriesAddValue(rect,source.XPointValues[i],true);
				float y = this.GetSeriesAddValue(rect,source.YPointValues[i],false);
				Point start = new Point(RoundOff(rect.X + x),RoundOff(rect.Y + rect.Height - y));

				// A next X beyond RandomRange.Y is pinned to the range end, and its Y is lowered
				// by Count * 4 pixels so curves that run past the end finish at separate heights.
				// With Count 2, the end sits 8 pixels lower.
				if(source.XPointValues[i + 1] > _propcurve.RandomRange.Y)
				{
					x = this.GetSeriesAddValue(rect,_propcurve.RandomRange.Y,true);
					y = this.GetSeriesAddValue(rect,source.YPointValues[i + 1],false) - Count * 4;
				}
				else
				{
					x = this.GetSeriesAddValue(rect,source.XPointValues[i + 1],true);
					y = this.GetSeriesAddValue(rect,source.YPointValues[i + 1],false);
				}
				Point end = new Point(RoundOff(rect.X + x),RoundOff(rect.Y + rect.Height - y));
				Linep[j] = start;
				Linep[j + 1] = end;

				j = j + 2;
			}
			Pen pen = new Pen(source.LineColor,source.Thickness);
			if(source.LineStyle == LineStyles.Dash)
			{		
				pen.DashStyle = _dashstyle;
				pen.DashPattern = _dashpattern;
			}
			g.DrawLines(pen,Linep);
		}
		
		private void DrawBarChart(Graphics g,RectangleF rect,CurveStructure source,bool IsDrawFrame)
		{
			// Bar charts are switched on and off by the same IsDrawLine flag as the line styles.
			if(!source.IsDrawLine)
				return;
			for(int i = 0 ; i < source.XPointValues.Length ; i++)
			{
				// The last point and points past RandomRange.Y get no bar. With IsDrawFrame true,
				// the bar is a filled rectangle Thickness wide, centered on X, with a black
				// outline. Paint passes false, which draws a vertical line of pen width Thickness
				// from the value down to the bottom edge.
				if(source.XPointValues[i] > _propcurve.RandomRange.Y || i == source.XPointValues.Length - 1)
					continue;
				else
				{
					float x = this.GetSeriesAddValue(rect,source.XPointValues[i],true);
					float y = this.GetSeriesAddValue(rect,source.YPointValues[i],false);					
					if(IsDrawFrame)
					{
						PointF start = new PointF(rect.X + x - source.Thickness / 2,rect.Y + rect.Height - y);
						SizeF size = new SizeF(source.Thickness,y);
						RectangleF butrect = new RectangleF(start,size);
						Brush b = new SolidBrush(source.LineColor);
						g.FillRectangle(b,butrect);
						Pen p = new Pen(Color.Black);
						g.DrawRectangle(p,start.X,start.Y,size.Width,size.Height);
					}
					else
					{
						PointF start = new PointF(rect.X + x,rect.Y + rect.Height - y);
						PointF end = new PointF(rect.X + x,rect.Y + rect.Height);
						Pen pen = new Pen(source.LineColor,source.Thickness);
						g.DrawLine(pen,start,end);
					}
				}
			}
		}

		private void DrawSawtoothLine(Graphics g,RectangleF rect,CurveStructure source)
		{
			if(!source.IsDrawLine)
				return;
			int j = 0;
			// Each step has three points: the start, a corner at the start's X and the next
			// point's Y, then the next point. This gives a vertical jump at each sample followed
			// by a horizontal run. Unlike DrawSeriesLine, a pinned end keeps its Y unchanged.
			Point[] Linep = new Point[(source.XPointValues.Length - 1) * 3];
			for(int i = 0 ; i < source.XPointValues.Length - 1 ; i++)
			{
				float x = this.GetSeriesAddValue(rect,source.XPointValues[i],true);
				float y = this.GetSeriesAddValue(rect,source.YPointValues[i],false);
				Point start = new Point(RoundOff(rect.X + x),RoundOff(rect.Y + rect.Height - y));
				if(source.XPointValues[i + 1] > _propcurve.RandomRange.Y)							
					x = this.GetSeriesAddValue(rect,_propcurve.RandomRange.Y,true);
				else
					x = this.GetSeriesAddValue(rect,source.XPointValues[i + 1],true);
				y = this.GetSeriesAddValue(rect,source.YPointValues[i + 1],false);

				Point end = new Point(RoundOff(rect.X + x),RoundOff(rect.Y + rect.Height - y));
				Point mid = new Point(start.X,end.Y);
				Linep[j] = start;
				Linep[j + 1] = mid;
				Linep[j + 2] = end;				
				j = j + 3;
			}
			Pen pen = new Pen(source.LineColor,source.Thickness);
			if(source.LineStyle == LineStyles.Dash)
			{		
				pen.DashStyle = _dashstyle;
				pen.DashPattern = _dashpattern;
			}
			g.DrawLines(pen,Linep);
		}
		#endregion

		private void InsertOriginData()
		{
			// Defaults for a new component. The X axis runs up to 300 with 3 major and 4 minor
			// ticks (11 positions) and no grid. The Y axis runs up to 100 with a dashed major grid
			// only.
			PropSamplingXAxis.MaxLimit.Constant = 300;
			PropSamplingXAxis.MajorScale.Count = 3;
			PropSamplingXAxis.MajorScale.IsUseGridLine = false;
			PropSamplingXAxis.MinorScale.Count = 4;
			PropSamplingXAxis.MinorScale.IsUseGridLine = false;
			// ChartStyle here is whatever Prop_SamplingGeneral starts with. SetProperty applies
			// the same rule when the style is set later.
			if(PropSamplingGeneral.ChartStyle != ChartStyle.XYChart)
				PropSamplingXAxis.LabelStyle = LabelStyle.DataAndTime;

			PropSamplingYAxis.MaxLimit.Constant = 100;
			PropSamplingYAxis.MajorScale.IsUseGridLine = true;
			PropSamplingYAxis.MajorScale.GridLineStyle = LineStyles.Dash;
			PropSamplingYAxis.MinorScale.IsUseGridLine = false;

			// Limit lines start at the Y axis ends, so at first they coincide with the plot's top
			// and bottom.
			PropSamplingGeneral.YMaxLimit.LimitSet.Constant = PropSamplingYAxis.MaxLimit.Constant;
			PropSamplingGeneral.YMinLimit.LimitSet.Constant = PropSamplingYAxis.MinLimit.Constant;

			// One curve, so the preview has a series to draw.
			PropSamplingSeriesCurve.Curves.Add(new CurveStructure());
		}

		#region SamplingCharCtl.Count + 1
		private void SetPointValue(ArrayList ActiveArray)
		{
			// Overwrites the stored points with sample data on every paint. The first curve gets X
			// evenly spaced from 0, with the last forced to exactly RandomRange.Y to absorb
			// integer division. Its Y alternates between 3/4 and 1/4 of the range, starting from
			// 0. Example: range end 100 and 7 points give step 16, X 0,16,32,48,64,80,100 and Y
			// 0,75,25,75,25,75,25. The first curve needs at least two points.
			if(ActiveArray == null || ActiveArray.Count == 0)
				return;
			CurveStructure first = (CurveStructure)ActiveArray[0];
			int size = _propcurve.RandomRange.Y / (first.XPointValues.Length - 1);
			for(int i = 0 ; i < first.XPointValues.Length ; i++)
			{
				first.XPointValues[i] = i * size;
				if(i == first.XPointValues.Length - 1)
					first.XPointValues[i] = _propcurve.RandomRange.Y;
				if(i % 2 == 0)				
					first.YPointValues[i] = Convert.ToInt32(_propcurve.RandomRange.Y / 4);				
				else
					first.YPointValues[i] = Convert.ToInt32((_propcurve.RandomRange.Y / 4 ) * 3);				
			}
			first.YPointValues[0] = 0;
			ActiveArray[0] = first;
			// Each further curve copies the first, shifted 2 * i right and 2 * i down in value
			// units; X[0] is copied and Y[0] is left as it is. Every curve needs at least as many
			// points as the first.
			for(int i = 1 ; i < ActiveArray.Count ; i++)
			{
				CurveStructure parent = (CurveStructure)ActiveArray[0];
				CurveStructure cur = (CurveStructure)ActiveArray[i];
				for(int count = 0 ; count < parent.XPointValues.Length ; count++)
				{					
					int ValueX = parent.XPointValues[count];
					if(count == 0)
						cur.XPointValues[count] = ValueX;
					else
					{
						cur.XPointValues[count] = ValueX + i * 2;
						cur.YPointValues[count] = parent.YPointValues[count] - i * 2;
					}
				}
				ActiveArray[i] = cur;
			}
		}

		private float GetSeriesAddValue(RectangleF rect,int PointValue,bool IsXAxis)
		{			
			// Maps a value to a pixel distance by scaling it with rect width (X) or height (Y)
			// over the span RandomRange.Y - RandomRange.X. The value itself is not shifted by
			// RandomRange.X. Example: span 100, width 400 and value 50 give 200 pixels from the
			// left edge.
			int Diffhw = _propcurve.RandomRange.Y - _propcurve.RandomRange.X;
			float Addvalue = (float)(PointValue * rect.Height) / (float)(Diffhw);
			if(IsXAxis)
				Addvalue = (float)(PointValue * rect.Width) / (float)(Diffhw);
			return Addvalue;
		}

		private string GetShowText(Prop_SamplingAxis Axis,int SunScale,int Count)
		{			
			// The step per tick position is (Max - Min) / (SunScale - 1), and the end positions
			// are set to the exact limit constants. Example: 0 to 300 with 11 positions gives step
			// 30, so position 5 reads 150. The value is rounded half up to an integer string and
			// then formatted.
			double value = (double)(Axis.MaxLimit.Constant - Axis.MinLimit.Constant);
			value = value / (SunScale - 1);
			double ResultValue = (double)((double)Axis.MinLimit.Constant + Math.Abs(value * Count));
			if(Count == 0)
				ResultValue = Axis.MinLimit.Constant;
			else if(Count == SunScale - 1)			
				ResultValue = Axis.MaxLimit.Constant;			
			return CheckeLengAndDot(Axis,RoundOff(ResultValue));
		}

		private string CheckeLengAndDot(Prop_SamplingAxis Axis,string source)
		{	
			// Treats the digit string as an integer scaled by 10^DotSet and fits it into
			// ValueLength digits; the sign is removed first and put back last. If it is too long,
			// the leftmost digits are dropped and then the dot is inserted: ValueLength 3, DotSet
			// 1 turns "12345" into "34.5". If it has fewer digits than DotSet + 1, it is
			// zero-padded: DotSet 2 turns "5" into "0.05". Otherwise the dot goes DotSet places
			// from the right: DotSet 1 turns "150" into "15.0".
			bool IsNegative = false;
			string Result = null;
			if(source.IndexOf("-") != -1)
			{
				source = source.Remove(0,1);
				IsNegative = true;
			}
			if(source.Length > Axis.ValueLength)
			{
				Result = source.Remove(0,source.Length - Axis.ValueLength);
				if(Axis.DotSet != 0)
				{
					Result = Result.Insert(Result.Length - Axis.DotSet,".");
				}
			}
			else if(Axis.DotSet >= source.Length)
			{
				int length = Axis.DotSet + 1 - source.Length;
				Result = source;
				for(int i = 0 ; i < length ; i++)
				{
					Result = Result.Insert(0,"0");
				}
				Result = Result.Insert(1,".");
			}
			else
			{
				if(Axis.DotSet != 0)
				{
					source = source.Insert(source.Length - Axis.DotSet,".");
				}
				if(IsNegative)
				{
					source = source.Insert(0,"-");
				}
				return source;
			}
			if(IsNegative)
				Result = Result.Insert(0,"-");
			return Result;
		}

		private float GetAddWidth(Graphics g,Prop_SamplingAxis Axis,bool IsXAxis)
		{		
			// Returns the thickness of the band beside the plot for one axis: below it for X, left
			// of it for Y. It adds the major tick length when majors are on, else the minor one,
			// plus label text. For X it also adds the scroll bar strip in HistoricalChart style
			// and MarginBottom; for Y it adds MarginLeft. A title adds one text height, rotated on
			// Y. Example: X axis, number labels 13 high, 5-pixel major ticks, MarginBottom 10, no
			// title gives 28.
			float result = 0;			
			//檢查TickMark是否有用到
			if(Axis.MajorScale.IsUse)
				result = result + Axis.MajorScale.Length;
			else if(Axis.MinorScale.IsUse)
				result = result + Axis.MinorScale.Length;
			//取得文字大小
			SizeF textsize = TextSize(g,Axis);
			//距離
			if(IsXAxis)
			{
				if(Axis.IsUseLabel)
				{
					switch(Axis.LabelStyle)
					{ 
						case LabelStyle.Number:
							result = result + textsize.Height;
							break;
						case LabelStyle.DataAndTime:
							if(Axis.TimeFormat != 0 && Axis.DateFormat != 0)
								result = result + textsize.Height * 2;
							else if(Axis.TimeFormat != 0 || Axis.DateFormat != 0)
								result = result + textsize.Height;
							break;
					}
				}
				if(PropSamplingGeneral.ChartStyle == ChartStyle.HistoricalChart)
					result = result + ScrollBarWidth;
				result = result + _propgeneral.MarginBottom;
			}
			else
			{
				if(Axis.IsUseLabel)
					result = result + textsize.Width;
				result = result + _propgeneral.MarginLeft;
			}
			if(Axis.IsUseTitle)
				result = result + textsize.Height;
			return result;
		}

		private SizeF TextSize(Graphics g,Prop_SamplingAxis Axis)
		{
			// Measures the widest label the axis may show in the current language font; callers
			// use the height for X and the width for Y. The mask here has its dot after the first
			// '#', e.g. "#.###" for ValueLength 4. A limit with nonzero Type is represented by the
			// mask, and constant limits by their formatted values.
			string CompareText = null;
			string NoNegative = null;
			int index = GetLanguageIndex();
			for(int i = 0 ; i < Axis.ValueLength ; i++)
			{
				NoNegative += "#";
			}
			if(Axis.DotSet != 0)
			{
				NoNegative = NoNegative.Insert(1,".");
			}
			string StartValue = CheckeLengAndDot(Axis,System.Convert.ToString(Axis.MaxLimit.Constant));
			string EndValue = CheckeLengAndDot(Axis,System.Convert.ToString(Axis.MinLimit.Constant));
			if(Axis.MaxLimit.Type == 0 && Axis.MinLimit.Type == 0)
			{
				CompareText = GetCompareText(StartValue,EndValue);
			}
			else if(Axis.MaxLimit.Type != 0 && Axis.MinLimit.Type == 0)
			{
				CompareText = GetCompareText(NoNegative,EndValue);
			}
			else if(Axis.MaxLimit.Type == 0 && Axis.MinLimit.Type != 0)
			{
				CompareText = GetCompareText(StartValue,NoNegative);
			}
			else
			{
				CompareText = NoNegative;
			}
			return g.MeasureString(CompareText,_propgeneral.TextFonts.Fonts[index]);
		}

		private string GetCompareText(string FirstValue,string SecoundValue)
		{			
			// The longer string wins; on a tie, the first one is kept.
			if(FirstValue.Length >= SecoundValue.Length)
				return FirstValue;
			else
				return SecoundValue;
		}

		private int RoundOff(float source)
		{
			// (source * 10 + 5) / 10 equals source + 0.5, truncated toward zero, so positive
			// values round half up: 2.4 gives 2 and 2.5 gives 3. A negative result is replaced by
			// source - 1 truncated: -2.4 becomes -3.4, then -3.
			int Result = (int)((source * 10 + 5) / 10);
			string NegativeStr = System.Convert.ToString(Result);
			if(NegativeStr.IndexOf("-") != -1)
			{
				Result = (int)(source - 1);
			}
			return Result;
		}

		private string RoundOff(double source)
		{
			// Taking the floor of source + 0.5 rounds half toward positive infinity: 2.5 gives "3"
			// and -2.5 gives "-2". The result has no fraction, so the string is an integer.
			double Result = source + 0.5;
			Result = Math.Floor(Result);
			return Result.ToString();
		}
		#endregion 

		#region SF_Component
		/// <summary>
		/// return object default name
		/// </summary>
		public override string GetDefaultName()
		{					
			return "TrendGraph";
		}
		/// <summary>
		/// paint object
		/// </summary>
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;						
			Point start = new Point(0,0);
			// The whole control is filled with the chart background first, and everything else
			// draws over it.
			g.FillRectangle(new SolidBrush(PropSamplingGeneral.ChartBackColor),start.X,start.Y,this.Width,this.Height);
						
			// InitialX is the band below the plot, sized from the X axis. InitialY is the band to
			// its left, sized from the Y axis.
			float InitialX = GetAddWidth(g,PropSamplingXAxis,true);
			float InitialY = GetAddWidth(g,PropSamplingYAxis,false);
			PointF definestart = PointF.Empty;
			// In HistoricalChart style, the plot moves down by ScrollBarWidth. The scroll bar
			// fills the strip above it from the top of the control, aligned with the plot's left
			// and right edges.
			if(_propgeneral.ChartStyle != ChartStyle.HistoricalChart)
			{
				definestart = new PointF(start.X + InitialY,start.Y + _propgeneral.MarginTop);
			}
			else
			{
				definestart = new PointF(start.X + InitialY,start.Y + _propgeneral.MarginTop + ScrollBarWidth);
				DrawHScrollBar(g,new PointF(definestart.X,start.Y),new SizeF(this.Width - (InitialY + _propgeneral.MarginRight),ScrollBarWidth));
			}
			// The plot size is what remains after the left band and right margin, and after the
			// top margin and bottom band. Example: width 400, InitialY 40 and MarginRight 10 give
			// 350. Because InitialX includes the scroll bar strip, the plot bottom lands at the
			// same place in both styles.
			SizeF definesize = new SizeF(this.Width - (InitialY + _propgeneral.MarginRight),this.Height - (_propgeneral.MarginTop + InitialX));
			RectangleF definerectangle = new RectangleF(definestart,definesize);

			// Scales and grid go first, so series, limit lines and the border paint over them.
			this.DrawScale(g,this.PropSamplingXAxis,definerectangle,true);
			this.DrawScale(g,this.PropSamplingYAxis,definerectangle,false);
			
			// Sample points are regenerated here, before the series drawing reads them.
			this.SetPointValue(this.PropSamplingSeriesCurve.Curves);
			// Curve index starting at 1, used only by DrawSeriesLine to offset pinned ends.
			int count = 1;
			foreach(CurveStructure source in this.PropSamplingSeriesCurve.Curves)
			{
				switch(source.ChartTypes)
				{
					case ChartType.Sawtooth:
						this.DrawSawtoothLine(g,definerectangle,source);
						this.DrawSeriesPoint(g,definerectangle,source);
						break;
					case ChartType.Curve:
						this.DrawSeriesLine(g,definerectangle,source,count);
						this.DrawSeriesPoint(g,definerectangle,source);						
						break;
					case ChartType.BarChart:
						// Bar charts are drawn as plain vertical lines here and get no point
						// markers.
						this.DrawBarChart(g,definerectangle,source,false);
						break;
				}
				count++;
			}
			this.DrawYLimitLine(g,PropSamplingGeneral.YMaxLimit,definerectangle,true);
			this.DrawYLimitLine(g,PropSamplingGeneral.YMinLimit,definerectangle,false);

			// The inner border is drawn over the grid and series, on the same rectangle as
			// definerectangle. It covers the outermost grid positions that DrawScale leaves out.
			Pen p = new Pen(PropSamplingGeneral.InsideBorder,PropSamplingGeneral.InsideBorderThickness);
			if(_propgeneral.ChartStyle != ChartStyle.HistoricalChart)
			{
				g.DrawRectangle(p,start.X + InitialY,start.Y + _propgeneral.MarginTop,this.Width - (InitialY + _propgeneral.MarginRight),this.Height - (_propgeneral.MarginTop + InitialX));
			}
			else
			{
				g.DrawRectangle(p,start.X + InitialY,start.Y + _propgeneral.MarginTop + ScrollBarWidth,this.Width - (InitialY + _propgeneral.MarginRight),this.Height - (_propgeneral.MarginTop + InitialX));
			}

			// Only the location changes. The Y title uses the left and top margins and is centered
			// on the plot's height. The X title then gets the plot's left edge and Y 0, because
			// DrawTitle places it relative to the control's bottom.
			definerectangle.Location = new PointF(start.X + _propgeneral.MarginLeft,start.Y + _propgeneral.MarginTop);
			this.DrawTitle(g,this.PropSamplingYAxis,definerectangle,false);
			definerectangle.Location = new PointF(start.X + InitialY,start.Y);
			this.DrawTitle(g,this.PropSamplingXAxis,definerectangle,true);
			// The component's own border comes last, over everything else.
			PropBorder.Paint(g,this,new Point(0,0));
		}
		/// <summary>
		/// 當Color Type與SuperView不同時，SuperView會呼叫這個函式
		/// 同時會Convert Component之圖片
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();

			// Each stored color is passed through ImageProcess.ColorConvert with the current
			// ColorType. This covers the general colors, the limit lines, both axes' scale and
			// grid colors, and every curve's line and point colors.
			PropSamplingGeneral.ChartBackColor = ImageProcess.ColorConvert(PropSamplingGeneral.ChartBackColor,ColorType);
			PropSamplingGeneral.InsideBorder = ImageProcess.ColorConvert(PropSamplingGeneral.InsideBorder,ColorType);
			PropSamplingGeneral.TextColor = ImageProcess.ColorConvert(PropSamplingGeneral.TextColor,ColorType);
			PropSamplingGeneral.YMaxLimit.LineColor = ImageProcess.ColorConvert(PropSamplingGeneral.YMaxLimit.LineColor,ColorType);
			PropSamplingGeneral.YMinLimit.LineColor = ImageProcess.ColorConvert(PropSamplingGeneral.YMinLimit.LineColor,ColorType);
			PropSamplingXAxis.MajorScale.GridLineColor = ImageProcess.ColorConvert(PropSamplingXAxis.MajorScale.GridLineColor,ColorType);
			PropSamplingXAxis.MajorScale.LineColor = ImageProcess.ColorConvert(PropSamplingXAxis.MajorScale.LineColor,ColorType);
			PropSamplingXAxis.MinorScale.GridLineColor = ImageProcess.ColorConvert(PropSamplingXAxis.MinorScale.GridLineColor,ColorType);
			PropSamplingXAxis.MinorScale.LineColor = ImageProcess.ColorConvert(PropSamplingXAxis.MinorScale.LineColor,ColorType);
			PropSamplingYAxis.MajorScale.GridLineColor = ImageProcess.ColorConvert(PropSamplingYAxis.MajorScale.GridLineColor,ColorType);
			PropSamplingYAxis.MajorScale.LineColor = ImageProcess.ColorConvert(PropSamplingYAxis.MajorScale.LineColor,ColorType);
			PropSamplingYAxis.MinorScale.GridLineColor = ImageProcess.ColorConvert(PropSamplingYAxis.MinorScale.GridLineColor,ColorType);
			PropSamplingYAxis.MinorScale.LineColor = ImageProcess.ColorConvert(PropSamplingYAxis.MinorScale.LineColor,ColorType);
			foreach(CurveStructure source in PropSamplingSeriesCurve.Curves)
			{
				source.LineColor = ImageProcess.ColorConvert(source.LineColor,ColorType);
				source.PointColor = ImageProcess.ColorConvert(source.PointColor,ColorType);
			}
		}

		/// <summary>
		/// set property
		/// </summary>
		public override void SetProperty(Hashtable table)
		{
			// The base class handles its keys first; only ChartStyle is handled here. Its value is
			// a string holding the enum's integer, parsed with int.Parse, which throws on
			// non-numeric text.
			base.SetProperty(table);
			foreach(string keystr in table.Keys)
			{				
				switch(keystr)
				{
					case "ChartStyle":
						PropSamplingGeneral.ChartStyle = (ChartStyle)int.Parse((string)table[keystr]);
						// The X label style follows the chart style by the same rule as
						// InsertOriginData: numbers for XYChart, date and time otherwise.
						if(PropSamplingGeneral.ChartStyle != ChartStyle.XYChart)
							PropSamplingXAxis.LabelStyle = LabelStyle.DataAndTime;
						else
							PropSamplingXAxis.LabelStyle = LabelStyle.Number;
						break;
				}
			}
		}
		#endregion

		#region IAttributeXml 介面實作
		public Stream GetXml()
		{
			// Returns the named embedded resource stream from this assembly;
			// GetManifestResourceStream returns null when no resource has that name.
			return GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_TrendGraph.TrendGraphXml.xml");
		}
		#endregion

		#region Search and Enumerate Tag
		/// <summary>
		/// enum tag
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type,ArrayList output)
		{
			// After the base class, adds curve tags for an XYChart, Y limit tags of Type 1, and
			// the X axis tags that the current label style uses. Every addition is guarded by type
			// != Write, so a Write enumeration adds nothing here.
			base.EnumerateTag(type, output);

			if(this.PropSamplingGeneral.ChartStyle == ChartStyle.XYChart)
			{
				// Curve tags are reported for every curve in XYChart style, without a Type check.
				foreach(CurveStructure source in this.PropSamplingSeriesCurve.Curves)
				{
					if(type != EnumerateTagType.Write)
						output.Add(source.XYChartTag.ID);
				}
			}
			if(this.PropSamplingGeneral.YMaxLimit.LimitSet.Type == 1 && type != EnumerateTagType.Write)
			{
				output.Add(this.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.ID);
			}
			if(this.PropSamplingGeneral.YMinLimit.LimitSet.Type == 1 && type != EnumerateTagType.Write)
			{
				output.Add(this.PropSamplingGeneral.YMinLimit.LimitSet.Tag.ID);
			}
			switch( this.PropSamplingXAxis.LabelStyle)
			{
				case LabelStyle.Number:
					if(this.PropSamplingXAxis.MaxLimit.Type == 1 && type != EnumerateTagType.Write)
						output.Add(this.PropSamplingXAxis.MaxLimit.Tag.ID);
					if(this.PropSamplingXAxis.MinLimit.Type == 1 && type != EnumerateTagType.Write)
						output.Add(this.PropSamplingXAxis.MinLimit.Tag.ID);
					break;
				case LabelStyle.DataAndTime:
					if(this.PropSamplingXAxis.TimeInterval.Type == 1 && type != EnumerateTagType.Write)
					{
						output.Add(this.PropSamplingXAxis.TimeInterval.Tag.ID);
					}
					break;
			}
		}

		public override void Search(SearchArgument e, ArrayList outputList)
		{
			base.Search (e, outputList);
			// Only variable searches are handled. Tag IDs are compared as strings with e.Value
			// under the same conditions as EnumerateTag, and each match adds one result whose
			// description is a numbered resource string.
			if(e.Type != SearchType.Variable)
				return;
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager reqMan = rs.CreateResourceManager("Search.Component.SF_TrendGraph");
			
			if(this.PropSamplingGeneral.ChartStyle == ChartStyle.XYChart)
			{
				foreach(CurveStructure source in this.PropSamplingSeriesCurve.Curves)
				{
					// Every matching curve adds its own result, so several curves bound to one tag
					// give several entries.
					if(source.XYChartTag.ID.ToString() == e.Value)
						outputList.Add(new SearchResultItem(this,this.Name,"",reqMan.GetString("1")));
				}
			}
			if(this.PropSamplingGeneral.YMaxLimit.LimitSet.Type == 1 && this.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.ID.ToString() == e.Value) 
				outputList.Add(new SearchResultItem(this,this.Name,"",reqMan.GetString("2")));
			if(this.PropSamplingGeneral.YMinLimit.LimitSet.Type == 1 && this.PropSamplingGeneral.YMinLimit.LimitSet.Tag.ID.ToString() == e.Value) 
				outputList.Add(new SearchResultItem(this,this.Name,"",reqMan.GetString("3")));
			switch( this.PropSamplingXAxis.LabelStyle)
			{
				case LabelStyle.Number:
					if(this.PropSamplingXAxis.MaxLimit.Type == 1 && 
						this.PropSamplingXAxis.MaxLimit.Tag.ID.ToString() == e.Value) 
						outputList.Add(new SearchResultItem(this,this.Name,"",reqMan.GetString("4")));
					if(this.PropSamplingXAxis.MinLimit.Type == 1 && 
						this.PropSamplingXAxis.MinLimit.Tag.ID.ToString() == e.Value) 
						outputList.Add(new SearchResultItem(this,this.Name,"",reqMan.GetString("5")));
					break;
				case LabelStyle.DataAndTime:
					if(this.PropSamplingXAxis.TimeInterval.Type == 1 && 
						this.PropSamplingXAxis.TimeInterval.Tag.ID.ToString() == e.Value) 
						outputList.Add(new SearchResultItem(this,this.Name,"",reqMan.GetString("6")));
					break;
			}
			// Frees the resource manager created for this search.
			reqMan.ReleaseAllResources();
		}

		#endregion
	}
}
