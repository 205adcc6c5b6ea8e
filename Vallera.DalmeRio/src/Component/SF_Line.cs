/*
 * Defines two design-time components, a line and a label. The line keeps its end points twice: in
 * pixels in Points, and as fractions of the component size in VectorPoints. Resizing, Transform
 * and undo rebuild the pixels from the fractions. The line is placed with two mouse clicks, saved
 * as a version marker followed by both point arrays and the pen, and hit-tested along its stroke.
 * The label keeps text and fonts per language index, draws a background, shadow and border, and
 * upgrades older streams that held a single font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio;
using System.IO;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Compiler;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace Vallera.DalmeRio.Component
{
	public class SF_Line : SF_Component, IAttributeXml
	{
		const int VERSION = 1100;

		private Prop_Pen _propPen;
		public Prop_Pen PropPen { get { return _propPen; } }
		
		/// <summary>
		/// Pixel end points. The Width and Height setters and Transform rebuild them as fraction
		/// times size.
		/// </summary>
		public Point[] Points = new Point[2];
		/// <summary>
		/// Fractions of the component size. For example, (0.5, 1) on an 80 × 40 line gives the
		/// pixel point (40, 40).
		/// </summary>
		public PointF[] VectorPoints = new PointF[2];

		private Pen _LinePen;
		/// <summary>
		/// The index of the point the next click sets. Once it reaches 2, mouse moves stop moving
		/// points.
		/// </summary>
		private int CreateStep;

		public SF_Line()
		{
			_propPen = new Prop_Pen();
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// Version marker. OnLoadFromStream reads it and discards it, so the layout after it
			// must stay as written here.
			writer.Write(2000);

            // Each array is preceded by its length so loading can size the array before reading
            // it.
            writer.Write(Points.Length);
            foreach (Point p in Points)
            {
                writer.Write(p);
            }

            writer.Write(VectorPoints.Length);
            foreach (PointF p in VectorPoints)
            {
                writer.Write(p);
            }

			_propPen.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			// Skips the version marker written by OnSaveToStream.
			reader.ReadInt32();
			
			int count = reader.ReadInt32();
			Points = new Point[count];
			for (int i = 0; i < count; i++)
			{
				Points[i] = reader.ReadPoint();
			}

			count = reader.ReadInt32();
			VectorPoints = new PointF[count];
			for (int i = 0; i < count; i++)
			{
				VectorPoints[i] = reader.ReadPointF();
			}

			_propPen.LoadFromStream(reader, args);
		}

      #region Draw
		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
			IDesignSurface surface = sender as IDesignSurface;

			// Dividing by the zoom factor stores points in unzoomed units: X 300 at zoom 1.5 gives
			// 200.
			Point mousePosition = new Point((int)(e.X / surface.ZoomValue), (int)(e.Y / surface.ZoomValue));

			Points[CreateStep].X = mousePosition.X;
			Points[CreateStep].Y = mousePosition.Y;
            CreateStep++;
		}

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			IDesignSurface surface = sender as IDesignSurface;
			if (CreateStep >= 2)
			{
				return;
			}

			// While drawing, the point being placed follows the mouse, and the surface is redrawn
			// to show the line.
			Point mousePosition = new Point((int)(e.X / surface.ZoomValue), (int)(e.Y / surface.ZoomValue));

			Points[CreateStep].X = mousePosition.X;
			Points[CreateStep].Y = mousePosition.Y;

			surface.RedrawContent(false);
		}

        //設定Width時，更新Points
		public override int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				// Points are rebuilt from the fractions only when the size really changes, so
				// resizing stretches the line instead of cropping it.
				if (Width != value)
				{
					base.Width = value;
					Points[0] = new Point((int)(VectorPoints[0].X * _Size.Width), (int)(VectorPoints[0].Y * _Size.Height));
					Points[1] = new Point((int)(VectorPoints[1].X * _Size.Width), (int)(VectorPoints[1].Y * _Size.Height));
				}
			}
		}

        //設定Height時，更新Points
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
					base.Height = value;
					Points[0] = new Point((int)(VectorPoints[0].X * _Size.Width), (int)(VectorPoints[0].Y * _Size.Height));
					Points[1] = new Point((int)(VectorPoints[1].X * _Size.Width), (int)(VectorPoints[1].Y * _Size.Height));
				}
			}
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			Color c_Setting = PropPen.ForeColor;
			// The pen color is converted to the component's color type before drawing.
			Color c = ImageProcess.ColorConvert(c_Setting, ColorType);
			
			switch (PropPen.Style)
			{
				case PenStyle.Nothing:
					_LinePen = new Pen(Color.Transparent, PropPen.Width);
					break;
				case PenStyle.Solid:
					_LinePen = new Pen(c, PropPen.Width);
					break;
			}

            // Center alignment makes the stroke straddle the geometric line on both sides.
            _LinePen.Alignment = PenAlignment.Center;

			// The clip is saved, cleared for the line and then restored, so a wide stroke is not
			// cut off and the border still paints with the original clip.
			RectangleF oldClip = g.ClipBounds;
			g.ResetClip();
			Point[] poi = new Point[2];
			poi[0] = new Point(Points[0].X, Points[0].Y);
			poi[1] = new Point(Points[1].X, Points[1].Y);
			g.DrawLine(_LinePen, poi[0], poi[1]);
			g.SetClip(oldClip);

			PropBorder.Paint(g, this, new Point(0, 0));

			// The pen is created anew on each paint and disposed here.
			_LinePen.Dispose();
		}
		
		public override bool IsRegion(Point pos)
		{
			if (!Visible)
			{
				return false;
			}
			// A cheap bounds test runs first; the exact stroke test runs only for points inside
			// the component.
			if (pos.X >= Left && pos.X < Left + Width && pos.Y >= Top && pos.Y < Top + Height)
			{
				GraphicsPath graphicsPath = new GraphicsPath();
				graphicsPath.AddLine(Points[0], Points[1]);

				// The position is made relative to the component, because the points are used as
				// component-relative coordinates here.
				pos.X -= Left;
				pos.Y -= Top;
				
				// The test pen is 5 wider than the drawn pen, so clicks near a thin line still
				// select it: width 1 gives a 6-pixel test stroke.
				return graphicsPath.IsOutlineVisible(pos,new Pen(PropPen.ForeColor, (float)PropPen.Width + 5));
			}
			return false;
		}
        #endregion

		public override void GetDragger(ArrayList list)
		{
			base.GetDragger(list);
			//按下線段兩端點 進行Draw 從list中選取DraggerLine.cs(端點) DraggerLine.PointIndex = index 來確定要拉的是哪一個Point
			for (int index = 0; index < 2; index++)
			{
				DraggerLine dg = new DraggerLine();
				dg.PointIndex = index;
				dg.Component = this;
				list.Add(dg);
			}
		}

		public override string GetDefaultName()
		{
			return "Line";
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			_propPen.ForeColor = ImageProcess.ColorConvert(_propPen.ForeColor, this.ColorType);
		}

		public override void Transform(Point loc, Size size)
		{
			base.Transform(loc, size);
			// After the base class applies the new location and size, both pixel points are
			// recomputed from their fractions.
			for (int i = 0; i < 2; i++)
			{
				PointF pf = VectorPoints[i];
				Point p = new Point(0, 0);
				p.X = (int)(pf.X * _Size.Width);
				p.Y = (int)(pf.Y * _Size.Height);

				Points[i] = p;
			}
		}

		protected override object AllocateMemento()
		{
			return new SF_LineMemento();
		}

		protected override void FillMemento(object value)
		{
			base.FillMemento(value);
			SF_LineMemento m = value as SF_LineMemento;
			if (m == null)
			{
                return;
            }

			// New arrays are allocated so the memento holds its own copies of the point values
			// rather than the live arrays.
			m.Points = new Point[2];
			m.VectorPoints = new PointF[2];

			for (int i = 0; i < 2; i++)
			{
				m.Points[i] = Points[i];
				m.VectorPoints[i] = VectorPoints[i]; 
			}
		}

		public override void SetMemento(object memento)
		{
			// A memento that is not a line memento leaves the points untouched. Either way, the
			// base class restores its part afterwards.
			SF_LineMemento m = memento as SF_LineMemento;
			if (m != null)
			{
				for (int i = 0; i < 2; i++)
				{
					Points[i] = m.Points[i];
					VectorPoints[i] = m.VectorPoints[i];
				}
			}
			base.SetMemento(memento);
		}

		#region Load Xml SaveComponent
		public Stream GetXml()
		{
			// The attribute XML is read from a resource embedded in this assembly.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Line.LineXml.xml");
		}
		#endregion
	}

	/// <summary>
	/// The label's text and fonts are arrays indexed by language. The index used is the project's
	/// LangIndex, or 0 when there is no designer host.
	/// </summary>
	public class SF_Label : SF_Component, IAttributeXml
	{
		private Prop_Text _propText;
		public Prop_Text PropText
		{
			get
			{
				return _propText;
			}
			set
			{
				_propText = value;
			}
		}

		private Prop_Shadow _propShadow;
		public Prop_Shadow PropShadow
		{
			get
			{
				return _propShadow;
			}
			set
			{
				_propShadow = value;
			}
		}

		private Prop_MultiFont _propFonts;
		public Prop_MultiFont PropFonts
		{
			get
			{
				return _propFonts;
			}
			set
			{
				_propFonts = value;
			}
		}

		public SF_Label()
		{
			_propText = new Prop_Text();
			_propShadow = new Prop_Shadow();
			_propFonts = new Prop_MultiFont();
			_propFonts.Align = ContentAlignment.TopLeft;

			// Every language slot starts with the text "Label".
			for (int i = 0; i < _propText.Text.Length; i++)
			{
				_propText.Text[i] = "Label";
			}
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);

			// Version 2001 marks the multi-font format. Streams at version 2000 or below hold a
			// single Prop_Font in that position instead.
			writer.Write(2001);
			_propText.SaveToStream(writer, args);
			_propShadow.SaveToStream(writer, args);
			_propFonts.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);

			int version = reader.ReadInt32();
			_propText.LoadFromStream(reader, args);
			_propShadow.LoadFromStream(reader, args);

			// An old stream is read as one font, which is then converted into the multi-font
			// property.
			if (version <= 2000)
			{
				Prop_Font oFont = new Prop_Font();
				oFont.LoadFromStream(reader, args);

				_propFonts.FromPropFont(oFont);
			}
			else
			{
				_propFonts.LoadFromStream(reader, args);
			}
		}

		public override Font GetFont()
		{
			int Index = 0;
			// Without a designer host, the first language slot is used.
			if (this.DesignerHost != null)
			{
				Index = this.DesignerHost.Project.LangIndex;
			}
			return _propFonts.Fonts[Index];
		}

		#region Paint
		public override string GetDefaultName()
		{
			return "Label";
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			int Index = 0;

			if (this.DesignerHost != null)
			{
				Index = this.DesignerHost.Project.LangIndex;
			}

			Rectangle rec = new Rectangle(0, 0, Width , Height);

			//paint backcolor
			if (!_propText.BackTransparent)
			{
				Brush brush = new SolidBrush(ImageProcess.ColorConvert(_propText.BackColor, this.ColorType));
				g.FillRectangle(brush, 0, 0, Width, Height);
				brush.Dispose();
			}

			string strText = _propText.Text[Index];
			Font font = _propFonts.Fonts[Index];
			ContentAlignment align = _propFonts.Align;

			// A border shrinks the text area by 2 pixels on each side: 100 × 40 becomes 96 × 36 at
			// (2, 2).
			if (this.PropBorder.BorderStyle > 0)
			{
				rec.X += 2;
				rec.Y += 2;
				rec.Width -= 4;
				rec.Height -= 4;
			}

			// The shadow is drawn first, at its offset, so the main text is painted over it.
			if (_propShadow.IsUse)
			{
				Rectangle recShadow = new Rectangle(rec.Left + _propShadow.Offset_X, rec.Top + _propShadow.Offset_Y, rec.Width, rec.Height);
				PartPainter.DrawText(g, strText, font, recShadow, align, _propShadow.ShadowColor, this.ColorType);
			}

			PartPainter.DrawText(g, strText, font, rec, align, _propText.ForeColor, this.ColorType);
			PropBorder.Paint(g, this, new Point(0, 0));
		}
		#endregion

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			_propShadow.ShadowColor = ImageProcess.ColorConvert(_propShadow.ShadowColor, this.ColorType);
			_propText.ForeColor = ImageProcess.ColorConvert(_propText.ForeColor, this.ColorType);
			_propText.BackColor = ImageProcess.ColorConvert(_propText.BackColor, this.ColorType);
		}

		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex, fontName);

			if (refIndex >= 0)
			{
				// A new language copies the reference language's text, font size and font style,
				// but uses the given font name. With a negative refIndex it gets a 12-point font,
				// and its text slot is left unchanged.
				_propFonts.Fonts[newIndex] = new Font(fontName, _propFonts.Fonts[refIndex].Size, _propFonts.Fonts[refIndex].Style);
				PropText.Text[newIndex] = PropText.Text[refIndex];
			}
			else
			{
				_propFonts.Fonts[newIndex] = new Font(fontName,12f);
			}
        }



        #region Load Xml SaveComponent
        public Stream GetXml()
        {
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Label.LabelXml.xml");
        }
        #endregion
	}// end of SF_Label

}
