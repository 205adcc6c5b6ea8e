/*
 * Designer-side combo box component that holds a multi-language font set and a combo-box style. It
 * saves both after the base data behind a version marker, and on load it converts an older
 * single-font layout into the font set. Paint stores its Graphics in _g and then calls the private
 * draw helpers, which read _g. Those helpers therefore work only while Paint is running. The font
 * is picked by the project's language index, or index 0 when there is no designer host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property.UITypeEditor;
using System.Drawing.Drawing2D;

namespace Vallera.DalmeRio.Component
{
    public class SF_ComboBox : SF_Component
	{
		#region Private Field

		private const int VERSION = 1000;
	    /// <summary>
	    /// Set by Paint before any draw helper is called; the helpers use it in place of a Graphics
	    /// parameter.
	    /// </summary>
	    private Graphics _g;
        private Prop_MultiFont _propfonts;
        private Prop_ComboBox _propcombobox;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public SF_ComboBox()
		{
            _propfonts           = new Prop_MultiFont();
            _propcombobox         = new Prop_ComboBox();
		}
		#endregion

		#region Property

        /// <summary>
        /// The Category and Editor attributes put this property in the property grid's "2. Font"
        /// group and open Prop_MultiFont_Editor to edit it.
        /// </summary>
        [Category("2. Font")]
        [Editor(typeof(Prop_MultiFont_Editor), typeof(UITypeEditor))]
        public Prop_MultiFont PropFonts
        {
            get
            {
                return _propfonts;
            }
            set
            {
                _propfonts = value;
            }
        }
        [Category("1. Style")]
        [Editor(typeof(Prop_ComboBox_Editor), typeof(UITypeEditor))]
        public Prop_ComboBox PropComboBox
        {
            get
            {
                return _propcombobox;
            }
            set
            {
                _propcombobox = value;
            }
        }

		#endregion
		#region Save & Load
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			// Marker 2001 tells OnLoadFromStream that the multi-font layout follows; a value of
			// 2000 or less means the older single Prop_Font layout.
			writer.Write(2001);
            _propfonts.SaveToStream( writer, args);
            _propcombobox.SaveToStream(writer, args);
		}
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			int version = reader.ReadInt32();

            // For example, a stream holding 2000 has a Prop_Font read and converted into the font
            // set, while 2001 has the font set read directly; in both cases the combo-box style is
            // read next.
            if (version <= 2000)
            {
                LanguageManager lang = (LanguageManager)args.Project.GetManager("LanguageManager");
                Prop_Font oldfont = new Prop_Font();
                oldfont.LoadFromStream(reader, args);
                _propfonts.FromPropFont(oldfont);
            }
            else
            {
                _propfonts.LoadFromStream(reader, args);				
            }

            _propcombobox.LoadFromStream(reader, args);
            
        }
		#endregion

		#region Draw Method

		/// <summary>
		/// Fills a bevel along the top and left edges. With p=(0,0), s=(50,20) and solidwidth 2,
		/// the outline runs (0,0)-(50,0)-(48,2)-(2,2)-(2,18)-(0,20) and then back up the outer left
		/// edge.
		/// </summary>
		private void DrawCBUpPart(Point p, Size s, int solidwidth, Color color)
		{
			GraphicsPath gp = new GraphicsPath();
			
			PointF point1	= new PointF((float)(p.X), (float)(p.Y));
			PointF point2	= new PointF((float)(p.X) + s.Width, (float)(p.Y));
			gp.AddLine(point1, point2);
			
			point1	 = new PointF((float)(p.X) + s.Width, (float)(p.Y));
			point2	 = new PointF((float)(p.X) + s.Width - solidwidth, (float)(p.Y + solidwidth));
			gp.AddLine(point1, point2);


			
			point1	= new PointF((float)(p.X) + s.Width - solidwidth, (float)(p.Y) + solidwidth);
			point2	= new PointF((float)(p.X) + solidwidth, (float)(p.Y) + solidwidth);
			gp.AddLine(point1, point2);
			
			point1	= new PointF((float)(p.X) + solidwidth, (float)(p.Y) + solidwidth);
			point2	= new PointF((float)(p.X) + solidwidth, (float)(p.Y) + s.Height - solidwidth);
			gp.AddLine(point1, point2);
			
			point1	= new PointF((float)(p.X) + solidwidth, (float)(p.Y) + s.Height - solidwidth);
			point2	= new PointF((float)(p.X), (float)(p.Y) + s.Height);
			gp.AddLine(point1, point2);			

			point1	= new PointF((float)(p.X), (float)(p.Y));
			point2	= new PointF((float)(p.X),(float)(p.Y) + s.Height);
			gp.AddLine(point1, point2);

			_g.FillPath(new SolidBrush(color), gp);
		}

		/// <summary>
		/// Mirror of DrawCBUpPart along the bottom and right edges. With the same numbers it covers
		/// (0,20)-(50,20), the inner bottom edge at y=18 from x=2 to 48, the inner right edge at
		/// x=48 and the outer right edge at x=50.
		/// </summary>
		private void DrawCBDownPart(Point p, Size s, int solidwidth, Color color)
		{
			GraphicsPath gp = new GraphicsPath();

			
			PointF point1	= new PointF((float)(p.X) , (float)(p.Y) + s.Height);
			PointF point2	= new PointF((float)(p.X) + s.Width , (float)(p.Y) + s.Height);
			gp.AddLine(point1, point2);
			
			point1	 = new PointF((float)(p.X), (float)(p.Y) + s.Height);
			point2	 = new PointF((float)(p.X) +solidwidth, (float)(p.Y) + s.Height - solidwidth);
			gp.AddLine(point1, point2);



			point1	 = new PointF((float)(p.X) +solidwidth, (float)(p.Y) + s.Height - solidwidth );
			point2	 = new PointF((float)(p.X) + s.Width - solidwidth, (float)(p.Y) + s.Height - solidwidth);
			gp.AddLine(point1, point2);

			point1	 = new PointF((float)(p.X) +s.Width - solidwidth, (float)(p.Y) + solidwidth );
			point2	 = new PointF((float)(p.X) + s.Width - solidwidth, (float)(p.Y) + s.Height - solidwidth);
			gp.AddLine(point1, point2);

			point1	 = new PointF((float)(p.X) +s.Width - solidwidth, (float)(p.Y) + solidwidth );
			point2	 = new PointF((float)(p.X) + s.Width, (float)(p.Y));
			gp.AddLine(point1, point2);

			point1	 = new PointF((float)(p.X) + s.Width, (float)(p.Y));
			point2	 = new PointF((float)(p.X) + s.Width, (float)(p.Y) + s.Height);		
			gp.AddLine(point1, point2);
			
			_g.FillPath(new SolidBrush(color), gp);
		}

		/// <summary>
		/// Fills a downward triangle that is inset 3 px from each side of the button. Its top sits
		/// at a third of the control height and its apex at two thirds. For example, with Height 21
		/// and butwidth 20: y=7, the top runs from x+3 to x+17, and the apex is at (x+10, y+14).
		/// </summary>
		private void DrawArrow(Point p, int butwidth)
		{
			GraphicsPath gp = new GraphicsPath();
			float x = 3;
			// Height/3 is integer division before it becomes a float, so 21 gives 7 and 22 also
			// gives 7.
			float y = Height/3;

			PointF point1	 = new PointF((float)(p.X)+x, (float)(p.Y)+y);
			PointF point2	 = new PointF((float)(p.X)+(butwidth-x), (float)(p.Y)+y);
			gp.AddLine(point1, point2);

			point1	 = new PointF((float)(p.X)+(butwidth-x), (float)(p.Y)+y);
			point2	 = new PointF((float)(p.X)+butwidth/2,(float)(p.Y)+(float)(Height - y));
			gp.AddLine(point1, point2);

			point1	 = new PointF((float)(p.X)+butwidth/2,(float)(p.Y)+(float)(Height-y));
			point2	 = new PointF((float)(p.X)+x, (float)(p.Y)+y);
			gp.AddLine(point1, point2);

			_g.FillPath(new SolidBrush(Color.Black), gp);
		}
        /// <summary>
        /// Returns the project's language index when the component is hosted in a designer, and 0
        /// otherwise. Paint uses it to choose the font.
        /// </summary>
        private int GetLanguageIndex()
        {
            if (DesignerHost != null)
            {                
                return DesignerHost.Project.LangIndex;
            }
            else
            {
                return 0;
            }
        }
		#endregion

		public override void Paint(DrawingEventArgs e)
		{
             

            Graphics g  = e.Graphics;
            Point p     = new Point(0, 0); 
            int solidwidth = 2;
            // The button is as wide as the control is tall, so it stays square, but it is never
            // narrower than 20 px.
            int butwidth = Height;

            int langIdx = GetLanguageIndex();

            if (butwidth < 20)
            {
                butwidth = 20;
            }
            _g = g;
            StringFormat strf2 =(StringFormat)StringFormat.GenericTypographic.Clone();  
            strf2.FormatFlags |= StringFormatFlags.NoFontFallback|StringFormatFlags.NoWrap;

			// Measures "0" to get the line height used to center the text vertically.
			SizeF szfAll  = g.MeasureString("0", _propfonts.Fonts[langIdx], Int32.MaxValue, strf2);
            g.FillRectangle(new SolidBrush(PropComboBox.Text.BackColor), p.X, p.Y, Width, Height);

            // Width-1 and Height-1 keep the outline's right and bottom pixels inside the control,
            // because DrawRectangle draws one pixel past its size.
            g.DrawRectangle(new Pen(Color.FromArgb(204,204,204)), p.X,p.Y, Width-1, Height-1);

            // Always draws text entry 0, whatever the language index; the y offset (Height - line
            // height)/2 centers it.
            g.DrawString(_propcombobox.Text.Text[0],_propfonts.Fonts[langIdx], new SolidBrush(PropComboBox.Text.ForeColor),p.X, p.Y + (Height-szfAll.Height)/2);

            // Text area width is Width - butwidth - 1, clamped at 0. For example, Width 100 and
            // Height 22 give butwidth 22, a 77 px text area and a button starting at x=77.
            Size DrawSize = new Size(Width - butwidth - 1, Height);
            if (DrawSize.Width < 0)
            {
                DrawSize.Width = 0;
            }
			DrawCBUpPart(p,DrawSize, solidwidth, Color.FromArgb(128,128,128));

			Point p1 = new Point(p.X+DrawSize.Width,p.Y);
            Size DrawSize1 = new Size(butwidth, DrawSize.Height-1);
			Rectangle r = new Rectangle(p1, DrawSize1);

			g.DrawRectangle(new Pen(Color.FromArgb(128,128,128)), r);

            // The inner rectangle is inset 1 px inside the gray outline. A white top-left bevel
            // and a dark bottom-right bevel then give the button a raised look.
            Point p2 = new Point(p1.X + 1, p1.Y + 1);
            Size DrawSize2 = new Size(DrawSize1.Width - 1, DrawSize1.Height - 1);
            r = new Rectangle(p2, DrawSize2);

			g.FillRectangle(new SolidBrush(Color.FromArgb(204,204,204)), r);
			DrawCBUpPart(p2, DrawSize2, solidwidth, Color.FromArgb(255,255,255));
			DrawCBDownPart(p2,DrawSize2, solidwidth, Color.FromArgb(64,64,64));

			
			// Passing butwidth-1 matches the arrow to the inner rectangle's width.
			DrawArrow(p2,  butwidth-1);
            
            // The border is painted last so it lies over everything drawn above.
            base.PropBorder.Paint(g, this, new Point(0, 0));
		}

        protected override void OnDisplayColorDepthChanged()
        {
            base.OnDisplayColorDepthChanged();

            // Maps both text colors through ColorConvert with the current ColorType, so the
            // preview follows the new display color depth.
            _propcombobox.Text.BackColor = ImageProcess.ColorConvert(_propcombobox.Text.BackColor, ColorType);
           
            _propcombobox.Text.ForeColor = ImageProcess.ColorConvert(_propcombobox.Text.ForeColor, ColorType);
        }
	}
}
