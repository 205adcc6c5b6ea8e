/*
 * Draws a date format pattern chosen by PropDataFormat as static text, with optional background,
 * shadow and border, and saves and loads these settings. Paint takes the pattern from a fixed
 * table and shrinks the area when there is a border. It then turns the font's ContentAlignment
 * into a position by hand: UpdateTextAlign sets the alignment fields of _sf, and Paint reads them
 * to move and size the text rectangle before drawing. Saving writes the base data, a marker, the
 * format index and the three property objects, and loading must read them in the same order.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class SF_DisplayDate : SF_Component, IAttributeXml
	{
		private const int VERSION = 1000;
		
		/// <summary>
		/// Index into _TextTable, so only 0 to 2 select a pattern.
		/// </summary>
		private int	_propDataFormat;
		private Property.Prop_Font _propFont;
		private Property.Prop_StaticText _propStaticText;
		private Property.Prop_Shadow _propShadow;


		#region "properties property"

		[System.ComponentModel.Category("PROPERTIES_DATA")]
		[System.ComponentModel.Description("SF_DISPLAY_DATE_TEXTTABLE_DESC")]
		[System.ComponentModel.TypeConverter(typeof(ComponentStringTableConverter))]
		[System.ComponentModel.DisplayName("SF_DISPLAY_DATE_TEXTTABLE")]
		public int PropDataFormat
		{
			get { return _propDataFormat; }
			set { 
					_propDataFormat = value;
			}
		}

		[System.ComponentModel.Category("PROPERTIES_FONT")]
		[System.ComponentModel.Description("SF_DISPLAY_DATE_PROP_FONT_DESC")]
		[System.ComponentModel.TypeConverter(typeof(ComponentMultiLineSelectConverter))]
		[System.ComponentModel.DisplayName("SF_DISPLAY_DATE_PROP_FONT")]
		public Property.Prop_Font PropFont {
			get{
				return _propFont;
			}
		}

		[System.ComponentModel.Category("PROPERTIES_TEXT")]
		[System.ComponentModel.Description("SF_DISPLAY_DATE_PROP_STATIC_TEXT_DESC")]
		[System.ComponentModel.TypeConverter(typeof(ComponentMultiLineSelectConverter))]
		[System.ComponentModel.DisplayName("SF_DISPLAY_DATE_PROP_STATIC_TEXT")]
		public Property.Prop_StaticText PropStaticText {
			get{
				return _propStaticText;
			}
		}

		[System.ComponentModel.Category("PROPERTIES_SHADOW")]
		[System.ComponentModel.Description("SF_DISPLAY_DATE_PROP_SHADOW_DESC")]
		[System.ComponentModel.TypeConverter(typeof(ComponentMultiLineSelectConverter))]
		[System.ComponentModel.DisplayName("SF_DISPLAY_DATE_PROP_SHADOW")]
		public Property.Prop_Shadow PropShadow {
			get{
				return _propShadow;
			}
		}

		#endregion


		/// <summary>
		/// The property objects are created before the defaults are set, because the default
		/// alignment is stored on the font property.
		/// </summary>
		public SF_DisplayDate()
		{
			_propFont	= new Property.Prop_Font();
			_propStaticText = new Property.Prop_StaticText();
			_propShadow		= new Property.Prop_Shadow();
			// Default Style
			PropFont.Align = ContentAlignment.MiddleCenter;
			PropBorder.BorderStyle	= 1;
		}

		/// <summary>
		/// Order: base data, marker 2000, format index, font, static text, shadow; OnLoadFromStream
		/// mirrors it exactly.
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			
			writer.Write (2000);
			writer.Write (_propDataFormat);

			_propFont.SaveToStream (writer, args);
			_propStaticText.SaveToStream (writer, args);
			_propShadow.SaveToStream (writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);

			// Reads past the marker so the format index comes from the next position.
			int nVersion = reader.ReadInt32 ();
			_propDataFormat = reader.ReadInt32();

			_propFont.LoadFromStream (reader, args);
			_propStaticText.LoadFromStream (reader, args);
			_propShadow.LoadFromStream (reader, args);

		}


		#region "Text Path Filed"
		/// <summary>
		/// Patterns shown in the preview, in the order PropDataFormat selects them.
		/// </summary>
		private static string[] _TextTable		= {
														"yyyy/mm/dd",
														"dd/mm/yyyy",
														"mm/dd/yyyy"
													 };
		#endregion


	
		/// <summary>
		/// Replaced with a fresh clone of GenericTypographic on each Paint; UpdateTextAlign then
		/// sets its alignments, and Paint reads them to place the text.
		/// </summary>
		private  StringFormat	_sf = new StringFormat();

		/// <summary>
		/// Maps each of the nine ContentAlignment values to a horizontal Alignment and a vertical
		/// LineAlignment; for any other value, _sf keeps the alignments it already has.
		/// </summary>
		private void UpdateTextAlign()
		{
			switch(_propFont.Align)
			{
				case ContentAlignment.TopLeft:
				{
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				}
				case ContentAlignment.TopCenter:
				{
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				}
				case ContentAlignment.TopRight:
				{
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				}
				case ContentAlignment.MiddleLeft:
				{
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				}
				case ContentAlignment.MiddleCenter:
				{
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				}
				case ContentAlignment.MiddleRight:
				{
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				}
				case ContentAlignment.BottomLeft:
				{
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				}
				case ContentAlignment.BottomCenter:
				{
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				}
				case ContentAlignment.BottomRight:
				{
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				}
			}
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Point	paintingPoint = new Point(0,0);

			// Colors are converted for the current ColorType at draw time, without changing the
			// stored values.
			Color backColor = ImageProcess.ColorConvert( PropStaticText.BackColor, ColorType);
			Color foreColor = ImageProcess.ColorConvert( PropStaticText.ForeColor, ColorType);

			if (!PropStaticText.BackTransparent)
			{
				graphics.FillRectangle(new SolidBrush(backColor), 
					paintingPoint.X, 
					paintingPoint.Y,
					Width, 
					Height);
			}
			string drawstring = _TextTable[_propDataFormat]; 
			Rectangle drawRect = new Rectangle(
				paintingPoint.X,
				paintingPoint.Y,
				Width,
				Height);


			// With any border style above 0, the text area is inset by 2 pixels on each side.
			if(PropBorder.BorderStyle > 0)
			{
				drawRect.X += 2;
				drawRect.Y += 2;
				drawRect.Width -= 4;
				drawRect.Height -= 4;
			}

			_sf = (StringFormat)StringFormat.GenericTypographic.Clone();
			
			this.UpdateTextAlign();

			_sf.FormatFlags |= StringFormatFlags.NoWrap;


			// Measured without _sf, matching the DrawString calls below, which also pass no
			// StringFormat.
			SizeF textSize = graphics.MeasureString(drawstring,_propFont.Font);

			// Places the rectangle from the measured size. Example: area X 2 and width 96 with
			// text width 60, centered, gives X = 2 + 48 - 30 = 20. Far puts the text's right edge
			// at the area's right edge.
			if(_sf.Alignment == StringAlignment.Center)
				drawRect.X = drawRect.Left + drawRect.Width /2 - (int)textSize.Width /2;
			else if(_sf.Alignment == StringAlignment.Far)
				drawRect.X = drawRect.Right - (int)textSize.Width;

			if(_sf.LineAlignment == StringAlignment.Center)
				drawRect.Y = drawRect.Top + drawRect.Height / 2 - (int)textSize.Height /2;
			else if(_sf.LineAlignment == StringAlignment.Far)
				drawRect.Y = drawRect.Bottom - (int)textSize.Height;

			// The rectangle then shrinks to the text size plus one pixel, so the text starts
			// exactly at the computed position.
			drawRect.Width = ((int)textSize.Width) + 1;
			drawRect.Height = ((int)textSize.Height) + 1;

			// The shadow is drawn first at the configured offset, so the text drawn afterwards
			// lies on top of it.
			if(_propShadow.IsUse)
			{
				Brush brush = new SolidBrush(ImageProcess.ColorConvert( _propShadow.ShadowColor, ColorType));
				Rectangle rect = new Rectangle (
					drawRect.Left + _propShadow.Offset_X, 
					drawRect.Top +	_propShadow.Offset_Y,
					drawRect.Width, 
					drawRect.Height );
				graphics.DrawString (drawstring, _propFont.Font, brush, 
					rect);
				brush.Dispose();
			}


			graphics.DrawString  (drawstring,
				PropFont.Font,
				new SolidBrush (foreColor),
				drawRect);

			// The border is painted last, over the background and the text.
			PropBorder.Paint (graphics, this, paintingPoint);
		}

		public override string GetDefaultName()
		{
			return "DisplayDate";
		}

		protected override void OnDisplayColorDepthChanged ()
		{
			base.OnDisplayColorDepthChanged ();

			// Stored colors are replaced by their converted values for the new color depth.
			_propShadow.ShadowColor = ImageProcess.ColorConvert(
				_propShadow.ShadowColor, ColorType);
			_propStaticText.ForeColor = ImageProcess.ColorConvert( 
				_propStaticText.ForeColor, ColorType);
			_propStaticText.BackColor = ImageProcess.ColorConvert(
				_propStaticText.BackColor, ColorType);
		}

		public Stream GetXml()
		{
			// Embedded XML description of this component; null if no resource has that name.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_DisplayDate.DisplayDateXml.xml");
		}
	}
}
