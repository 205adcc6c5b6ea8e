/*
 * Draws a circular dial gauge: a background fill, an arc with major and minor ticks and optional
 * numeric labels, up to five coloured value bands and a needle with a hub. Paint fills the
 * background and measures the widest label with GetTextSize. GetTextSize also refreshes MinValue
 * and MaxValue from the scale constants, which DrawNoString later reads. Paint then calls one of
 * four direction-specific layout methods. Each computes the dial centre and diameter into a
 * DrawVariable and hands it to DrawMeter. DrawMeter changes that same DrawVariable step by step,
 * so the order of its calls matters. The persistence methods write and read the nine property
 * objects in one fixed order.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
	public class SF_CircleDial: SF_Component,IAttributeXml
	{
		private const int VERSION = 1000;
		
		private Prop_CircleDialScale _propscale;
		private Prop_CircleDial _propcircledial;
		private Prop_CircleDialArea _proparea;
		/// <summary>
		/// Background fill used by Paint; the five numbered brushes below supply the colours and
		/// fill style for area bands 1 to 5 through GetAllEndValue.
		/// </summary>
		private Prop_Brush _propbrush;
		private Prop_Brush _propbrush1;
		private Prop_Brush _propbrush2;
		private Prop_Brush _propbrush3;
		private Prop_Brush _propbrush4;
		private Prop_Brush _propbrush5;
		
		/// <summary>
		/// Label range for DrawNoString. Both are overwritten from the scale constants on every
		/// GetTextSize call, so the default of 100 only holds until the first paint.
		/// </summary>
		private double MinValue;
		private double MaxValue = 100;

		/// <summary>
		/// Every property object is created up front so that load, save and paint never meet a
		/// null. The background defaults to solid grey (FillStyle 1 is the solid case in Paint) and
		/// the needle to white.
		/// </summary>
		public SF_CircleDial()
		{
			_propscale = new Prop_CircleDialScale();
			_propcircledial = new Prop_CircleDial();
			_proparea = new Prop_CircleDialArea();
			_propbrush = new Prop_Brush();
			_propbrush1 = new Prop_Brush();
			_propbrush2 = new Prop_Brush();
			_propbrush3 = new Prop_Brush();
			_propbrush4 = new Prop_Brush();
			_propbrush5 = new Prop_Brush();
			PropBrush.ForeColor = Color.Gray;
			PropBrush.FillStyle = 1;
			
			_propcircledial.NeedleColor = Color.White;
		}


		public Prop_CircleDialScale PropScale
		{
			get{return _propscale;}
			set{_propscale = value;}
		}
		public Prop_CircleDial PropCircleDial
		{
			get{return _propcircledial;}
			set{_propcircledial = value;}
		}
		public Prop_CircleDialArea PropArea
		{
			get{return _proparea;}
			set{_proparea = value;}
		}

		public Prop_Brush PropBrush
		{
			get{return _propbrush;}
			set{_propbrush = value;}
		}
		public Prop_Brush PropBrush1
		{
			get{return _propbrush1;}
			set{_propbrush1 = value;}
		}
		public Prop_Brush PropBrush2
		{
			get{return _propbrush2;}
			set{_propbrush2 = value;}
		}
		public Prop_Brush PropBrush3
		{
			get{return _propbrush3;}
			set{_propbrush3 = value;}
		}
		public Prop_Brush PropBrush4
		{
			get{return _propbrush4;}
			set{_propbrush4 = value;}
		}
		public Prop_Brush PropBrush5
		{
			get{return _propbrush5;}
			set{_propbrush5 = value;}
		}


		#region persist region
		/// <summary>
		/// After the base data, this writes an integer marker and then the nine property objects in
		/// a fixed order. OnLoadFromStream must read them back in exactly the same order, so any
		/// change here must be mirrored there.
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			
			writer.Write(2000);

			_propscale.SaveToStream(writer, args);
			_propcircledial.SaveToStream(writer, args);
			_proparea.SaveToStream(writer, args);
			_propbrush.SaveToStream(writer, args);
			_propbrush1.SaveToStream(writer, args);
			_propbrush2.SaveToStream(writer, args);
			_propbrush3.SaveToStream(writer, args);
			_propbrush4.SaveToStream(writer, args);
			_propbrush5.SaveToStream(writer, args);
		}
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			// The marker integer is read only to move the stream past it, so that the property
			// loads start at the right position; its value is not checked.
			int version = reader.ReadInt32();
			
			_propscale.LoadFromStream(reader, args);
			_propcircledial.LoadFromStream(reader, args);
			_proparea.LoadFromStream(reader, args);
			_propbrush.LoadFromStream(reader, args);
			_propbrush1.LoadFromStream(reader, args);
			_propbrush2.LoadFromStream(reader, args);
			_propbrush3.LoadFromStream(reader, args);
			_propbrush4.LoadFromStream(reader, args);
			_propbrush5.LoadFromStream(reader, args);
		}
		#endregion

		/// <summary>
		/// Returns the size of the longest label text so the layout methods can reserve room for it
		/// around the dial. A limit of type 0 is shown as formatted digits, while any other limit
		/// is shown as the placeholder from NotNoTextCount. Example: FigureLength 4, DotPosition 1,
		/// Max 100 gives "10.0" against the placeholder "###.#", so the 5-character placeholder is
		/// measured.
		/// </summary>
		public SizeF GetTextSize(Graphics g)
		{
			string Min_StringLength = null;
			
			MaxValue = System.Convert.ToDouble(_propscale.Max_Constant);
			MinValue = System.Convert.ToDouble(_propscale.Min_Constant);
			string str_Max = GetDotText(System.Convert.ToString(MaxValue));
			string str_Min = GetDotText(System.Convert.ToString(MinValue));
			if(_propscale.MaxType == 0 && _propscale.MinType == 0)
			{
				// When the two lengths tie, this branch keeps the formatted max, but the else
				// branch below prefers the placeholder because it uses >=.
				if(str_Max.Length > str_Min.Length)
				{
					if(NotNoTextCount.Length > str_Max.Length)
						Min_StringLength = NotNoTextCount;
					else
						Min_StringLength = str_Max;
				}
				else
				{
					if(NotNoTextCount.Length >= str_Min.Length)
						Min_StringLength = NotNoTextCount;
					else
						Min_StringLength = str_Min;
				}
			}
			else if(_propscale.MaxType == 0)
			{
				if(NotNoTextCount.Length > str_Max.Length)
					Min_StringLength = NotNoTextCount;
				else
					Min_StringLength = str_Max;
			}
			else if(_propscale.MinType == 0)
			{
				if(NotNoTextCount.Length > str_Min.Length)
					Min_StringLength = NotNoTextCount;
				else
					Min_StringLength = str_Min;
			}
			else
				Min_StringLength = NotNoTextCount;
			// A single character gets a '#' prefix so the reserved width covers at least two
			// characters.
			if(Min_StringLength.Length == 1)
				Min_StringLength = Min_StringLength.Insert(0,"#");
			SizeF size = new SizeF(0,0);
			StringFormat fmt = (StringFormat)StringFormat.GenericTypographic.Clone();
			fmt.FormatFlags |= StringFormatFlags.NoWrap;
			// With figures hidden, the size stays 0×0 and the layout reserves no text space.
			if(_propscale.IsShowFigure)
				size = g.MeasureString(System.Convert.ToString(Min_StringLength),_propscale.PropFont.Font,Int32.MaxValue,fmt);
			return size;
		}
		/// <summary>
		/// On entry, dv.point is the dial centre and dv.Caliber is the diameter. DrawScale works
		/// from the centre. dv.point is then moved to the top-left of the bounding square that
		/// DrawArc needs. DrawArea gets the saved centre and diameter because it overwrites dv.
		/// Finally the centre is restored, the needle is drawn with length equal to the radius, and
		/// a 6-pixel hub is centred on it.
		/// </summary>
		public void DrawMeter(Graphics _g, DrawVariable dv)
		{
			double Caliber = dv.Caliber;
			DrawScale(_g,dv);
			DialPoint OutConserPoint = new DialPoint();
			OutConserPoint.X = dv.point.X;
			OutConserPoint.Y = dv.point.Y;
			// Moves dv.point to the top-left corner of the bounding square, which is what
			// DrawCurve's rectangle expects.
			dv.point.X = OutConserPoint.X - dv.Caliber/2;
			dv.point.Y = OutConserPoint.Y - dv.Caliber/2;
			DrawCurve(_g,dv);
			DrawArea(_g,dv,OutConserPoint,Caliber);
            dv.point.X = OutConserPoint.X;
			dv.point.Y = OutConserPoint.Y;
			dv.Caliber = Caliber/2;
			// The needle angle is set here, after the arc and bands have used StartAngle as the
			// scale start.
			dv.StartAngle = dv.IndicatorAngle;
			DrawSlantLine(_g,dv,_propcircledial.NeedleColor);
			// Offsets by half the 6-pixel hub diameter so the filled circle is centred on the
			// needle pivot.
			dv.point.X = OutConserPoint.X-3;
			dv.point.Y = OutConserPoint.Y-3;
			dv.Caliber = 6;
            Brush br = new SolidBrush(_propcircledial.NeedleColor);
			_g.FillPie(br,(float)dv.point.X,(float)dv.point.Y,(float)dv.Caliber,
				(float)dv.Caliber,0,360);

		}
		/// <summary>
		/// Lays out a dial whose centre sits at the bottom middle, lifted by TextHeight. Both
		/// radius budgets are divided by 1.15 because the major ticks in DrawScale reach 1.15 times
		/// the radius. Example: a 200×120 box with 30×12 text gives TextHeight 6, a width radius of
		/// (100−30)/1.15 ≈ 60.9 and a height radius of (120−12−6)/1.15 ≈ 88.7. The smaller wins,
		/// giving a diameter of about 121.7 and a label radius (MaxCaliber) of 100−15 = 85.
		/// </summary>
		private void DrawUpSemicircle(Graphics _g, SizeF SLength, Point origin)
		{
			DrawVariable dv = new DrawVariable();
			double Radius_TimeWidth;
			double Radius_Height;
			double TextHeight;
			if(_propscale.IsShowFigure)
				TextHeight = SLength.Height / 2;
			else
				TextHeight = 5;
			Radius_TimeWidth = (Width/2-SLength.Width)/1.15;
			Radius_Height = (Height-SLength.Height-TextHeight)/1.15;
			// The smaller of the two radii wins so the dial fits both ways. MaxCaliber is the
			// radius at which DrawNoString centres the labels.
			if(Radius_TimeWidth <= Radius_Height)
			{
				dv.Caliber = Radius_TimeWidth*2;
				dv.MaxCaliber = Width/2-SLength.Width/2;
			}
			else
			{
				dv.Caliber = Radius_Height*2;
				dv.MaxCaliber = Height - SLength.Height/2;
			}
			dv.point.X = origin.X + Width/2;
            dv.point.Y = origin.Y + Height - TextHeight;
			// If the box is too small to hold the labels, the diameter is zero or negative and
			// only the background and border get painted.
			if(dv.Caliber <= 0)
				return;
			// In this layout the scale begins 180° before the configured start angle.
			dv.StartAngle = _propcircledial.StartAngle-180;
			dv.SlantAngle = _propcircledial.SlantAngle;
			dv.IndicatorAngle = PropCircleDial.StartAngle;
			DrawMeter(_g,dv);
		}
		/// <summary>
		/// Mirror of the upward layout. The centre sits near the top edge, lowered by TextHeight,
		/// and the scale starts at the configured angle.
		/// </summary>
		private void DrawDownSemicircle(Graphics _g, SizeF SLength, Point origin)
		{
			DrawVariable dv = new DrawVariable();
			double Radius_TimeWidth;
			double Radius_Height;
			double TextHeight;
			if(_propscale.IsShowFigure)
				TextHeight = SLength.Height / 2;
			else
				TextHeight = 5;
			Radius_TimeWidth = (Width/2-SLength.Width)/1.15;
			Radius_Height = (Height-SLength.Height-TextHeight)/1.15;
			if(Radius_TimeWidth <= Radius_Height)
			{
				dv.Caliber = Radius_TimeWidth*2;
				dv.MaxCaliber = Width/2-SLength.Width/2;
			}
			else
			{
				dv.Caliber = Radius_Height*2;
				dv.MaxCaliber = Height - SLength.Height/2;
			}
			dv.point.X = origin.X + Width/2;
            dv.point.Y = origin.Y + TextHeight;
			if(dv.Caliber <= 0)
				return;
			dv.StartAngle = _propcircledial.StartAngle;
			dv.SlantAngle = _propcircledial.SlantAngle;
			dv.IndicatorAngle = PropCircleDial.StartAngle+180;
			DrawMeter(_g,dv);
		}
		/// <summary>
		/// Puts the centre at the right edge, moved in by TextHeight. Labels here sit beside the
		/// dial, so the text width (not height) is used for the margin and for both radius budgets,
		/// again divided by 1.15 for the tick length.
		/// </summary>
		private void DrawLeftSemicircle(Graphics _g, SizeF SLength, Point origin)
		{
			DrawVariable dv = new DrawVariable();
			double Radius_TimeWidth;
			double Radius_Height;
			double TextHeight;
			if(_propscale.IsShowFigure)
				TextHeight = SLength.Width / 2;
			else
				TextHeight = 5;
			Radius_TimeWidth = (Width-SLength.Width)/1.15 - TextHeight;
			Radius_Height = (Height/2-SLength.Width)/1.15;
			if(Radius_TimeWidth <= Radius_Height)
			{
				dv.Caliber = Radius_TimeWidth*2;
				dv.MaxCaliber = Width- SLength.Width/2 - TextHeight;
			}
			else
			{
				dv.Caliber = Radius_Height*2;
				dv.MaxCaliber = Height/2 - SLength.Height/2;
			}
			dv.point.X = origin.X + Width - TextHeight;
			dv.point.Y = origin.Y + Height/2;
			if(dv.Caliber <= 0)
				return;
			dv.StartAngle = _propcircledial.StartAngle+90;
			dv.SlantAngle = _propcircledial.SlantAngle;
			dv.IndicatorAngle = PropCircleDial.StartAngle+90;
			DrawMeter(_g,dv);
		}
		/// <summary>
		/// Mirror of the left layout. The centre sits near the left edge and both the scale and the
		/// needle are turned a further 270°.
		/// </summary>
		private void DrawRightSemicircle(Graphics _g, SizeF SLength, Point origin)
		{
			DrawVariable dv = new DrawVariable();
			double Radius_TimeWidth;
			double Radius_Height;
			double TextHeight;
			if(_propscale.IsShowFigure)
				TextHeight = SLength.Width / 2;
			else
				TextHeight = 5;
			Radius_TimeWidth = (Width-SLength.Width)/1.15 - TextHeight;
			Radius_Height = (Height/2-SLength.Width)/1.15;
			if(Radius_TimeWidth <= Radius_Height)
			{
				dv.Caliber = Radius_TimeWidth*2;
				dv.MaxCaliber = Width- SLength.Width/2 - TextHeight;
			}
			else
			{
				dv.Caliber = Radius_Height*2;
				dv.MaxCaliber = Height/2 - SLength.Height/2;
			}
			dv.point.X = origin.X + TextHeight;
			dv.point.Y = origin.Y + Height/2;
			if(dv.Caliber <= 0)
				return;
			dv.StartAngle = _propcircledial.StartAngle+270;
			dv.SlantAngle = _propcircledial.SlantAngle;
			dv.IndicatorAngle = PropCircleDial.StartAngle+270;
			DrawMeter(_g,dv);
		}
		/// <summary>
		/// dv.point must be the top-left of the bounding square here, not the centre. GDI+ measures
		/// StartAngle and the sweep in degrees, clockwise on screen.
		/// </summary>
		public void DrawCurve(Graphics _g,DrawVariable dv)
		{
			Pen pen = new Pen(_propcircledial.ScaleColor,2);
			System.Drawing.RectangleF rect = new System.Drawing.RectangleF((float)dv.point.X,(float)dv.point.Y,(float)dv.Caliber,(float)dv.Caliber);
			_g.DrawArc(pen,rect,(float)dv.StartAngle,(float)dv.SlantAngle);
		}
		/// <summary>
		/// Minor ticks pass a width of 0, which GDI+ draws as the thinnest possible line. Major
		/// ticks pass 2.
		/// </summary>
		private void DrawLine(Graphics _g,Color color,DialPoint FirstPoint,DialPoint SecoundPoint,int LineWidth)
		{
			PointF first_Point = new PointF((float)FirstPoint.X,(float)FirstPoint.Y);
			PointF secound_Point = new PointF((float)SecoundPoint.X,(float)SecoundPoint.Y);
			Pen pen = new Pen(color,(float)LineWidth);
			_g.DrawLine(pen,first_Point,secound_Point);
		}
		/// <summary>
		/// Draws from dv.point for a length of dv.Caliber at dv.StartAngle degrees. The sine is
		/// subtracted, so positive angles turn counterclockwise on screen, unlike the clockwise
		/// angles used by DrawArc and DrawScale.
		/// </summary>
		private void DrawSlantLine(Graphics _g, DrawVariable dv, Color SlantLineColor)
		{
			double ConsolePoint_SecoundX;
			double ConsolePoint_SecoundY;
			double Radian = dv.StartAngle * Math.PI/180;
			ConsolePoint_SecoundX = dv.point.X +  dv.Caliber * Math.Cos(Radian);
			ConsolePoint_SecoundY = dv.point.Y - dv.Caliber * Math.Sin(Radian);
			PointF Origin_point = new PointF((float)dv.point.X,(float)dv.point.Y);
			PointF ConsolePoint_secound = new PointF((float)ConsolePoint_SecoundX,(float)ConsolePoint_SecoundY);
			Pen SlantPen = new Pen(SlantLineColor,2);
			_g.DrawLine(SlantPen,Origin_point,ConsolePoint_secound);
		}
		/// <summary>
		/// Turns each enabled band into a start angle and sweep that run from the previous end
		/// value to this band's end value, both measured from Min_Constant and converted by
		/// GetDegree. The sign of SlantAngle and IsRevrerse together decide which end of the arc
		/// the bands grow from. Example: Min 0, Max 100, SlantAngle 180. Bands ending at 30 and 70
		/// give sweeps of 54° and 72°, and the second starts 54° past StartAngle.
		/// </summary>
		private void DrawArea(Graphics _g,DrawVariable dv,DialPoint p,double Caliber)
		{
			EndValueVariable[] EndValueArray = GetAllEndValue;
			double StartAngle = dv.StartAngle;
			double SlantAngle = dv.SlantAngle;
			int i = 0;
			// Zero means the first band starts at the scale minimum. A disabled band leaves this
			// unchanged, so the next enabled band continues from the last enabled one.
			decimal PreviousValue = 0.0M;
			foreach(EndValueVariable ev in EndValueArray)
			{
				if(_proparea.IsEnableFlage[i])
				{

					dv.Caliber = Caliber;
					decimal tempcurvalue = 0.0M;
					// End values below the minimum are clamped so a band never extends before the
					// start of the scale.
					if(ev.EndValue < _propscale.Min_Constant)
						tempcurvalue = _propscale.Min_Constant;
					else
						tempcurvalue = ev.EndValue;
					if(!IsNegative(SlantAngle))
					{
						if(_propscale.IsRevrerse)
						{
							// In reverse, the band is measured back from the far end of the arc.
							// With the example above, the first band starts at StartAngle+180 and
							// sweeps −54°.
							dv.StartAngle = SlantAngle+StartAngle-GetDegree(SlantAngle,PreviousValue);
							double previousAngle = StartAngle + GetDegree(SlantAngle,PreviousValue);
							dv.SlantAngle = -(StartAngle + GetDegree(SlantAngle,tempcurvalue-_propscale.Min_Constant) - previousAngle);
						}
						else
						{
							dv.StartAngle = StartAngle + GetDegree(SlantAngle,PreviousValue);
							dv.SlantAngle = StartAngle + GetDegree(SlantAngle,tempcurvalue-_propscale.Min_Constant) - dv.StartAngle;

						}
					}
					else
					{
						if(_propscale.IsRevrerse)
						{
							dv.StartAngle = StartAngle + GetDegree(SlantAngle,PreviousValue);
							dv.SlantAngle = StartAngle+GetDegree(SlantAngle,tempcurvalue-_propscale.Min_Constant) -dv.StartAngle;
						}
						else
						{
							dv.StartAngle = SlantAngle+StartAngle-GetDegree(SlantAngle,PreviousValue);
							double previousAngle = StartAngle + GetDegree(SlantAngle,PreviousValue);
							dv.SlantAngle = -(StartAngle + GetDegree(SlantAngle,tempcurvalue-_propscale.Min_Constant) - previousAngle);
						}
					}
					PreviousValue = ev.EndValue - _propscale.Min_Constant;
					DrawBlock(_g,dv,p,ev);					
				}
				// Drawing stops as soon as the next enabled band ends below this one, so that band
				// and all later bands are skipped.
				if(IsSmallThenFront(EndValueArray,_proparea.IsEnableFlage,i))
					return;
				i++;
			}
		}
		/// <summary>
		/// Builds a ring segment between 0.8 and 0.6 of the dial radius, with p as the centre. It
		/// adds two arcs with the same angles plus radial edges at both ends, then fills the path.
		/// Example: a diameter of 120 gives a radius of 60, so the segment runs from radius 36 to
		/// radius 48. FillStyle 0 draws nothing, 1 fills solid, and 2 or more selects hatch style
		/// FillStyle−2.
		/// </summary>
		private void DrawBlock(Graphics _g, DrawVariable dv, DialPoint p, EndValueVariable ev)
		{
			double Caliber = dv.Caliber;
			dv.point.X = p.X - 0.8 * (Caliber/2);
			dv.point.Y = p.Y - 0.8 * (Caliber/2);
			dv.Caliber = 0.8 * (Caliber/2) * 2;
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.RectangleF rect = new System.Drawing.RectangleF((float)dv.point.X,(float)dv.point.Y,(float)dv.Caliber,(float)dv.Caliber);
			path.AddArc(rect,(float)dv.StartAngle,(float)dv.SlantAngle);

			dv.point.X = p.X - 0.6 * (Caliber/2);
			dv.point.Y = p.Y - 0.6 * (Caliber/2);
			dv.Caliber = 0.6 * (Caliber/2) * 2;
			rect = new System.Drawing.RectangleF((float)dv.point.X,(float)dv.point.Y,(float)dv.Caliber,(float)dv.Caliber);
			path.AddArc(rect,(float)dv.StartAngle,(float)dv.SlantAngle);

			double Radian;
			Radian = dv.StartAngle * Math.PI/180;
			DialPoint ArcSecoundPoint = new DialPoint();
			ArcSecoundPoint.X = p.X + 0.8 * (Caliber/2) * Math.Cos(Radian);
			ArcSecoundPoint.Y = p.Y + 0.8 * (Caliber/2) * Math.Sin(Radian);
			DialPoint ArcForePoint = new DialPoint();
			ArcForePoint.X = p.X + 0.6 * (Caliber/2) * Math.Cos(Radian);
			ArcForePoint.Y = p.Y + 0.6 * (Caliber/2) * Math.Sin(Radian);
			path.AddLine((float)ArcSecoundPoint.X,(float)ArcSecoundPoint.Y,(float)ArcForePoint.X,(float)ArcForePoint.Y);

			// The end edge sits at StartAngle+SlantAngle. Adding the sine (y grows downward)
			// matches DrawArc's clockwise angles, so the edges meet the arc ends.
			Radian = (dv.StartAngle + dv.SlantAngle) * Math.PI/180;
			ArcSecoundPoint.X = p.X + 0.8 * (Caliber/2) * Math.Cos(Radian);
			ArcSecoundPoint.Y = p.Y + 0.8 * (Caliber/2) * Math.Sin(Radian);
			ArcForePoint.X = p.X + 0.6 * (Caliber/2) * Math.Cos(Radian);
			ArcForePoint.Y = p.Y + 0.6 * (Caliber/2) * Math.Sin(Radian);
			path.AddLine((float)ArcSecoundPoint.X,(float)ArcSecoundPoint.Y,(float)ArcForePoint.X,(float)ArcForePoint.Y);
			Brush br;
			switch(ev.FillStyle)
			{
				case 0:
					break;
				case 1:
					br = new SolidBrush(ev.ForeColor);
					_g.FillPath(br,path);
					break;
				default:
					br = new HatchBrush((HatchStyle)(ev.FillStyle-2),ev.ForeColor,ev.BackColor);
					_g.FillPath(br,path);
					break;
			}
		}
		/// <summary>
		/// Spreads (MainScale−1)×(DeputyScale+1) equal steps over the sweep and draws one tick at
		/// each step, ends included. Example: MainScale 11 and DeputyScale 4 give 50 steps and 51
		/// ticks, and every fifth tick is a major one. Ticks start on the radius. Major ticks reach
		/// 1.15×radius and minor ticks reach 1.105×radius (70% of the extra length).
		/// </summary>
		private void DrawScale(Graphics _g, DrawVariable dv)
		{
			int MainScaleCount = _propcircledial.MainScale;
			int DeputyScaleCount = _propcircledial.DeputyScale;
			int AllScaleCount = DeputyScaleCount * (MainScaleCount - 1) + MainScaleCount - 1;
			double Caliber = dv.Caliber/2;			
			double maxcurradius = Caliber + 0.15*Caliber;
			double mincurradius = Caliber + 0.7*(maxcurradius - Caliber);
			double stepAngle = dv.SlantAngle / AllScaleCount;
			for(int i = 0; i <= AllScaleCount; i ++)
			{
				double product = (dv.StartAngle + stepAngle * i) * Math.PI / 180;
				DialPoint CircleMinPoint = new DialPoint();
				CircleMinPoint.X = dv.point.X + Caliber * Math.Cos(product);
				CircleMinPoint.Y = dv.point.Y + Caliber * Math.Sin(product);
				// Indices that are multiples of DeputyScale+1 are major ticks; only those get a
				// label.
				if(i % (DeputyScaleCount + 1) != 0)
				{
					DialPoint DeputyCircleMaxPoint = new DialPoint();
					DeputyCircleMaxPoint.X = dv.point.X + mincurradius * Math.Cos(product);
					DeputyCircleMaxPoint.Y = dv.point.Y + mincurradius * Math.Sin(product);
					DrawLine(_g,_propcircledial.ScaleColor,CircleMinPoint,DeputyCircleMaxPoint,0);
				}
				else
				{
					DialPoint CircleMaxPoint = new DialPoint();
					CircleMaxPoint.X = dv.point.X + maxcurradius * Math.Cos(product);
					CircleMaxPoint.Y = dv.point.Y + maxcurradius * Math.Sin(product);
					DrawLine(_g,_propcircledial.ScaleColor,CircleMinPoint,CircleMaxPoint,2);
					if(_propscale.IsShowFigure)
						DrawNoString(_g,dv,AllScaleCount,i,product);
				}
			}
		}
		/// <summary>
		/// Works out the value at tick index Product from MaxValue and MinValue, which GetTextSize
		/// set earlier. Example: range 0–100, 50 steps, positive slant, not reversed. Tick 10 gives
		/// 100 − 2×(50−10) = 20. The value is rounded to an integer before formatting, so any
		/// fractions between ticks are lost from the labels.
		/// </summary>
		private void DrawNoString(Graphics _g, DrawVariable dv, int AllScaleCount, int Product, double radian)
		{
			double AllValue = MaxValue - MinValue;
			double CurrentValue = 0.0;

			AllValue = AllValue / AllScaleCount;
			if(!IsNegative(dv.SlantAngle))
			{
				if(_propscale.IsRevrerse)
					CurrentValue = MaxValue-AllValue*Product;
				else
					CurrentValue = MaxValue - AllValue*(AllScaleCount - Product);
			}
			else
			{
				if(_propscale.IsRevrerse)
					CurrentValue = MaxValue- AllValue*(AllScaleCount - Product);
				else
					CurrentValue = MaxValue - AllValue*Product;
			}
			string NoString = null;
			int int32_CurrentValue = RoundOff(CurrentValue);
			// Only limits of type 0 produce digits. When exactly one limit is of another type,
			// only the tick equal to the constant limit shows digits, and the rest show the
			// placeholder pattern.
			if(_propscale.MaxType == 0 && _propscale.MinType == 0)
			{
				NoString = GetDotText(System.Convert.ToString(int32_CurrentValue));
			}
			else if(_propscale.MaxType != 0 && _propscale.MinType == 0)
			{
				if(System.Convert.ToDecimal(int32_CurrentValue) == _propscale.Min_Constant)
				{
					NoString = GetDotText(System.Convert.ToString(int32_CurrentValue));
				}
				else
					NoString = NotNoTextCount;
			}
			else if(_propscale.MaxType == 0 && _propscale.MinType != 0)
			{
				if(System.Convert.ToDecimal(int32_CurrentValue) == _propscale.Max_Constant)
				{
					NoString = GetDotText(System.Convert.ToString(int32_CurrentValue));
				}
				else
					NoString = NotNoTextCount;
			}
			else
			{
				NoString = NotNoTextCount;
			}
			
			SizeF size = new SizeF(0,0);
			StringFormat fmt = (StringFormat)StringFormat.GenericTypographic.Clone();
			size = _g.MeasureString(NoString,_propscale.PropFont.Font,Int32.MaxValue,fmt);
			float xpoint;
			float ypoint;
			// Labels sit on the MaxCaliber radius and are centred on that point by subtracting
			// half the measured text size.
			xpoint = (float)(dv.point.X + dv.MaxCaliber*Math.Cos(radian));
			ypoint = (float)(dv.point.Y + dv.MaxCaliber*Math.Sin(radian));
			
			xpoint -= (size.Width/2);
			ypoint -= (size.Height/2);
			PointF p = new PointF(xpoint,ypoint);
			Brush textBrush = new SolidBrush(_propscale.TextColor);
			// In a full 360° dial the first and last ticks fall on the same spot, so one of the
			// two coinciding labels is left out, chosen by which limits are constants.
			if(Math.Abs(dv.SlantAngle) == 360)
			{
				if(_propscale.MaxType == 0 && _propscale.MinType == 0)
				{
					if(NoString != GetDotText(Convert.ToString(_propscale.Max_Constant)))
						_g.DrawString(NoString,_propscale.PropFont.Font,textBrush,p,fmt);
				}
				else if(_propscale.MaxType == (int)DataSourceType.Variable && _propscale.MinType == 0)
				{
					if(System.Convert.ToDecimal(int32_CurrentValue) != _propscale.Max_Constant)
						_g.DrawString(NoString,_propscale.PropFont.Font,textBrush,p,fmt);
				}
				else if(_propscale.MaxType == 0 && _propscale.MinType == (int)DataSourceType.Variable)
				{
					if(System.Convert.ToDecimal(int32_CurrentValue) != _propscale.Min_Constant)
						_g.DrawString(NoString,_propscale.PropFont.Font,textBrush,p,fmt);
				}
				else
				{
					_g.DrawString(NoString,_propscale.PropFont.Font,textBrush,p,fmt);
				}
			}
			else
				_g.DrawString(NoString,_propscale.PropFont.Font,textBrush,p,fmt);
		}
		/// <summary>
		/// Pairs EndValue[i] with brush i+1 for each configured area. An AreaCount of 0 gives an
		/// empty array, so DrawArea draws no bands.
		/// </summary>
		private EndValueVariable[] GetAllEndValue
		{
			get
			{
				EndValueVariable[] variableArray = new EndValueVariable[_proparea.AreaCount];
				switch(_proparea.AreaCount)
				{
					case 1:
                        variableArray[0] = GetEndValueTable(_proparea.EndValue[0], _propbrush1);
						break;
					case 2:
                        variableArray[0] = GetEndValueTable(_proparea.EndValue[0], _propbrush1);
						variableArray[1] = GetEndValueTable(_proparea.EndValue[1], _propbrush2);
						break;
					case 3:
						variableArray[0] = GetEndValueTable(_proparea.EndValue[0], _propbrush1);
						variableArray[1] = GetEndValueTable(_proparea.EndValue[1], _propbrush2);
						variableArray[2] = GetEndValueTable(_proparea.EndValue[2], _propbrush3);
						break;
					case 4:
						variableArray[0] = GetEndValueTable(_proparea.EndValue[0], _propbrush1);
						variableArray[1] = GetEndValueTable(_proparea.EndValue[1], _propbrush2);
						variableArray[2] = GetEndValueTable(_proparea.EndValue[2], _propbrush3);
						variableArray[3] = GetEndValueTable(_proparea.EndValue[3], _propbrush4);
						break;
					case 5:
						variableArray[0] = GetEndValueTable(_proparea.EndValue[0], _propbrush1);
						variableArray[1] = GetEndValueTable(_proparea.EndValue[1], _propbrush2);
						variableArray[2] = GetEndValueTable(_proparea.EndValue[2], _propbrush3);
						variableArray[3] = GetEndValueTable(_proparea.EndValue[3], _propbrush4);
						variableArray[4] = GetEndValueTable(_proparea.EndValue[4], _propbrush5);
						break;
				}
				return variableArray;
			}
		}
		/// <summary>
		/// Copies the value and the brush's colours and fill style into a new record that DrawBlock
		/// then fills from.
		/// </summary>
		private EndValueVariable GetEndValueTable(decimal Value,Prop_Brush propbrush)
		{
			EndValueVariable ev = new EndValueVariable();
			ev.EndValue = Value;
			ev.ForeColor = propbrush.ForeColor;
			ev.BackColor = propbrush.BackColor;
			ev.FillStyle = propbrush.FillStyle;

			return ev;
		}
		/// <summary>
		/// Gives the arc angle for a distance from the scale minimum. The tick count cancels out,
		/// leaving |value| / (Max−Min) × SlantAngle. Example: a value of 30 on a 0–100 range with a
		/// 180° sweep gives 54°. Because the value is made absolute, the sign of the result always
		/// follows SlantAngle.
		/// </summary>
		private double GetDegree(double SlantAngle, decimal InputValue)
		{
			int AllScaleCount = _propcircledial.DeputyScale * (_propcircledial.MainScale - 1) + _propcircledial.MainScale - 1;
			double RegionCount = SlantAngle/AllScaleCount; 
			double i = System.Convert.ToDouble(Math.Abs((InputValue))*AllScaleCount);
			i = i / System.Convert.ToDouble(_propscale.Max_Constant - _propscale.Min_Constant) * RegionCount;
			return i;
		}
		/// <summary>
		/// Formats a number's digits with TextCount while keeping a leading minus sign outside the
		/// fixed-width part. An empty result for a positive value becomes "0".
		/// </summary>
		private string GetDotText(string Value)
		{
			string SourceValue = Value;
			if(SourceValue.IndexOf("-") != -1)
			{
				SourceValue = SourceValue.Remove(0,1);
				SourceValue = TextCount(SourceValue);
				SourceValue = "-" + SourceValue;
			}
			else
			{
				SourceValue = TextCount(SourceValue);
				if(SourceValue == "")
				{
					SourceValue = "0";
				}
			}
			return SourceValue;
		}
		/// <summary>
		/// Placeholder of FigureLength '#' characters, with a decimal point DotPosition places from
		/// the right. Example: FigureLength 4 and DotPosition 1 give "###.#".
		/// </summary>
		private string NotNoTextCount
		{
			get
			{
				string NoString = null;
				for(int i = 0;i < _propscale.FigureLength;i ++)
				{
					NoString += "#";
				}
				if(_propscale.DotPosition != 0)
					NoString = NoString.Insert(_propscale.FigureLength-_propscale.DotPosition,".");
				return NoString;
			}
		}
		/// <summary>
		/// Forces a digit string to FigureLength digits and inserts the decimal point DotPosition
		/// places from the right. Longer input keeps only its last digits: FigureLength 3 turns
		/// "12345" into "345", and DotPosition 1 then gives "34.5". Short input with a point is
		/// zero-padded: "5" with DotPosition 2 becomes "005" and then "0.05".
		/// </summary>
		private string TextCount(string text)
		{
			if(text.Length > _propscale.FigureLength)
			{
				text = text.Substring(text.Length-_propscale.FigureLength,_propscale.FigureLength);
				if(_propscale.DotPosition == 0)
				{
					return text;
				}
				else
				{
					text = text.Insert(_propscale.FigureLength-_propscale.DotPosition,".");
				}
			}
			else if(text.Length < _propscale.FigureLength)
			{
				if(_propscale.DotPosition == 0)
				{
					return text;
				}
				else 
				{
					if(text.Length <= _propscale.DotPosition)
					{
						// Padding to DotPosition+1 digits leaves exactly one digit before the
						// point, which is why the point then goes in at index 1.
						int GodPositionCount = (_propscale.DotPosition+1) - text.Length;
						for(int i = 0;i < GodPositionCount;i ++)
						{
							text = text.Insert(0,"0");
						}
						text = text.Insert(1,".");
					}
					else
					{
						text = text.Insert(text.Length - _propscale.DotPosition,".");
					}
				}
			}
			else
			{
				if(_propscale.DotPosition == 0)
				{
					return text;
				}
				else
				{
					text = text.Insert(_propscale.FigureLength-_propscale.DotPosition,".");
				}
			}
			return text;
		}
		/// <summary>
		/// Rounds half away from zero by reading the first digit after the point in the number's
		/// text. Example: 19.6 gives 20, −2.5 gives −3, and 19.45 gives 19 because only the first
		/// decimal digit is looked at. Text in exponent form returns 0.
		/// </summary>
		private int RoundOff(double source)
		{
			bool IsNegation = false;
			string str_source = System.Convert.ToString(source);
			if(str_source.LastIndexOf("E") != -1)
			{
				return 0;
			}
			if(str_source.IndexOf(".") == -1)
			{
				return System.Convert.ToInt32(source);
			}
			if(str_source.IndexOf("-") != -1)
			{
                str_source = str_source.Remove(0, 1);
				IsNegation = true;
			}
			int pointindex = str_source.IndexOf(".");
			char ponedigit = System.Convert.ToChar(str_source.Substring(pointindex + 1,1));

			str_source = str_source.Substring(0,pointindex);

			if(ponedigit >= '5')
			{
				str_source = System.Convert.ToString(System.Convert.ToInt32(str_source)+1);
			}
			if(IsNegation)
				str_source = str_source.Insert(0,"-");
			return System.Convert.ToInt32(str_source);
		}
		/// <summary>
		/// True when the value's text contains a minus sign. Zero and positive values count as not
		/// negative.
		/// </summary>
		private bool IsNegative(double source)
		{
			string str_source = System.Convert.ToString(source);
			foreach(char c in str_source)
			{
				if(c == '-')
					return true;
			}
			return false;
		}
		/// <summary>
		/// True only if a next band exists, is enabled, and ends below the band at Index. DrawArea
		/// uses it to stop drawing once the end values stop rising.
		/// </summary>
		private bool IsSmallThenFront(EndValueVariable[] EndValueArray, bool[] EnableFlages,int Index)
		{
			EndValueVariable curv,nextv;
			int NextIndex = Index + 1;
			if(NextIndex >= EndValueArray.Length)
				return false;
			if(!EnableFlages[NextIndex])
				return false;
			curv = EndValueArray[Index];
			nextv = EndValueArray[NextIndex];
			if(curv.EndValue > nextv.EndValue)
				return true;
			return false;
		}
		#region SF_Component override methods

		public override string GetDefaultName()
		{
			return "CircleDial";
		}

		/// <summary>
		/// Draws in local coordinates from (0,0). The background is filled first using the same
		/// FillStyle rules as DrawBlock. The text is measured before any layout, and the border is
		/// painted last so it stays on top. A MeterDirection outside the four handled cases draws
		/// no dial.
		/// </summary>
		public override void Paint(DrawingEventArgs e)
		{
			Brush brush;
			Graphics g = e.Graphics;
			Point origin = new Point(0,0);
			Rectangle rect = new Rectangle(origin.X,origin.Y,Width,Height);
			switch(_propbrush.FillStyle)
			{
				case 0:
					break;
				case 1:
					brush = new SolidBrush(_propbrush.ForeColor);
					g.FillRectangle(brush,rect);
					break;
				default:
					brush = new HatchBrush((HatchStyle)(_propbrush.FillStyle-2),
						_propbrush.ForeColor,_propbrush.BackColor);
					g.FillRectangle(brush,rect);
					break;
			}
			SizeF TextSize = GetTextSize(g);
			switch(_propcircledial.MeterDirection)
			{
				case Directions.Up:
					DrawUpSemicircle(g,TextSize,origin);
					break;
				case Directions.Down:
					DrawDownSemicircle(g,TextSize,origin);
					break;
				case Directions.Left:
					DrawLeftSemicircle(g,TextSize,origin);
					break;
				case Directions.Right:
					DrawRightSemicircle(g, TextSize, origin);
					break;
			}
			PropBorder.Paint(g,this,origin);
		}
		
		#endregion
		/// <summary>
		/// Runs every stored colour (scale text, needle, scale and all six brushes) through
		/// ImageProcess.ColorConvert with the component's ColorType, so that they all change
		/// together.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			_propscale.TextColor = ImageProcess.ColorConvert(_propscale.TextColor,ColorType);
			_propcircledial.NeedleColor = ImageProcess.ColorConvert(_propcircledial.NeedleColor,ColorType);
			_propcircledial.ScaleColor = ImageProcess.ColorConvert(_propcircledial.ScaleColor,ColorType);
			_propbrush.BackColor = ImageProcess.ColorConvert(_propbrush.BackColor,ColorType);
			_propbrush.ForeColor = ImageProcess.ColorConvert(_propbrush.ForeColor,ColorType);
			_propbrush1.BackColor = ImageProcess.ColorConvert(_propbrush1.BackColor,ColorType);
			_propbrush1.ForeColor = ImageProcess.ColorConvert(_propbrush1.ForeColor,ColorType);
			_propbrush2.BackColor = ImageProcess.ColorConvert(_propbrush2.BackColor,ColorType);
			_propbrush2.ForeColor = ImageProcess.ColorConvert(_propbrush2.ForeColor,ColorType);
			_propbrush3.BackColor = ImageProcess.ColorConvert(_propbrush3.BackColor,ColorType);
			_propbrush3.ForeColor = ImageProcess.ColorConvert(_propbrush3.ForeColor,ColorType);
			_propbrush4.BackColor = ImageProcess.ColorConvert(_propbrush4.BackColor,ColorType);
			_propbrush4.ForeColor = ImageProcess.ColorConvert(_propbrush4.ForeColor,ColorType);
			_propbrush5.BackColor = ImageProcess.ColorConvert(_propbrush5.BackColor,ColorType);
			_propbrush5.ForeColor = ImageProcess.ColorConvert(_propbrush5.ForeColor,ColorType);
		}

		#region IAttributeXml Members

		/// <summary>
		/// Returns the embedded XML resource under this fixed manifest name.
		/// GetManifestResourceStream returns null if no resource has that name.
		/// </summary>
		public Stream GetXml()
		{
			return GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_CircleDial.CircleDialXml.xml");
		}

		#endregion
		#region Tags
		/// <summary>
		/// All three tags are read sources, so a Write enumeration adds nothing beyond the base
		/// class. The limit variables are listed only when those limits come from a variable.
		/// </summary>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag(type, output);
			if(type != EnumerateTagType.Write)
				output.Add(_propcircledial.Read.ID);
			if(_propscale.MaxType == (int)DataSourceType.Variable && type != EnumerateTagType.Write)
				output.Add(_propscale.MaxVarID.ID);
			if(_propscale.MinType == (int)DataSourceType.Variable && type != EnumerateTagType.Write)
				output.Add(_propscale.MinVarID.ID);
		}
		#endregion

		#region Search

		/// <summary>
		/// Only variable searches are handled. Each ID is compared as a string with the search
		/// value, and each match adds an entry whose text comes from resource keys "1" to "3". The
		/// resources are released once matching is done.
		/// </summary>
		public override void Search(SearchArgument e, ArrayList outputList)
		{
			base.Search(e, outputList);
			if(e.Type != SearchType.Variable)
				return;

			IResourceService serv = (IResourceService)ServiceManager.GetService("ResourceService");
			ResourceManager manager = serv.CreateResourceManager("Search.Component.SF_CircleDial");
			if(_propcircledial.Read.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(this, Name, "", manager.GetString("1")));
			if(_propscale.MaxType == (int)DataSourceType.Variable && _propscale.MaxVarID.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(this, Name, "", manager.GetString("2")));
			if(_propscale.MinType == (int)DataSourceType.Variable && _propscale.MinVarID.ID.ToString() == e.Value)
				outputList.Add(new SearchResultItem(this, Name, "", manager.GetString("3")));
			manager.ReleaseAllResources();
		}

		#endregion

        #region Hint
		/// <summary>
		/// With no designer host the hint is empty. If the read variable can't be found, only the
		/// "Read: " prefix is returned.
		/// </summary>
		public override string GetHint()
		{
			string value = "";
			if(DesignerHost != null)
			{
				VariableManager varmanager = (VariableManager)DesignerHost.Project.GetManager("VariableManager");
				Variable variable = varmanager.GetVariable(PropCircleDial.Read.ID);
				if(variable != null)
				{
					value = "Read: " + variable.Name;
				}
				else
				{
					value = "Read: ";
				}
			}

			return value;
		}
		#endregion
	}
}
