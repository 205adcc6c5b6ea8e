/*
 * Designer component that shows a preview of a keyboard label. It fills its background unless it
 * is transparent, draws the sample text "123" placed by the font alignment, adds an optional
 * shadow, and draws the border last. Saving writes the base data, a marker 1000, and then the
 * font, shadow and keyboard-label properties. Loading reads them in the same order and skips the
 * marker, so the two methods must stay in step. On a color depth change, the fore and back colors
 * are converted to the component's ColorType.
 */
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
namespace Vallera.DalmeRio.Component
{
	public class SF_KeyboardLabel : SF_Component, IAttributeXml
	{
		public SF_KeyboardLabel()
		{
			this._propFont = new Prop_Font();
			this._propShadow = new Prop_Shadow();
			this._propKeyboardLabel = new Prop_KeyboardLabel();
			// By default the text sits at the right edge and is centred vertically.
			this.PropFont.Align = ContentAlignment.MiddleRight;
			base.PropBorder.BorderStyle = 3; // raised
		}

		public Prop_Font PropFont
		{
			get
			{
				return this._propFont;
			}
			set
			{
				this._propFont = value;
			}
		}

		public Prop_Shadow PropShadow
		{
			get
			{
				return this._propShadow;
			}
			set
			{
				this._propShadow = value;
			}
		}

		public Prop_KeyboardLabel PropKeyboardLabel
		{
			get
			{
				return this._propKeyboardLabel;
			}
			set
			{
				this._propKeyboardLabel = value;
			}
		}

		private void DrawBorder(Graphics g, Point origin)
		{
			base.PropBorder.Paint(g, this, origin);
		}

		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			writer.Write(1000);
			this._propFont.SaveToStream(writer, args);
			this._propShadow.SaveToStream(writer, args);
			this._propKeyboardLabel.SaveToStream(writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
			// This is the marker that OnSaveToStream writes as 1000; it is read only to keep the
			// stream position in step.
			reader.ReadInt32();
			this._propFont.LoadFromStream(reader, args);
			this._propShadow.LoadFromStream(reader, args);
			this._propKeyboardLabel.LoadFromStream(reader, args);
		}

		public override string GetDefaultName()
		{
			return "KeyboardLabel";
		}

		public override void Paint(DrawingEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Brush brush = new SolidBrush(this._propKeyboardLabel.BackColor);
			Rectangle rectangle = new Rectangle(0, 0, this.Width, this.Height);
			bool isOpaque = !this._propKeyboardLabel.IsTransparent;
			if (isOpaque)
			{
				graphics.FillRectangle(brush, rectangle);
			}
			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
			// NoWrap keeps the sample text on a single line.
			stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
			this._propFont.AlignToStringFormat(stringFormat);
			string s = "123";
			SizeF sizeF = graphics.MeasureString(s, this._propFont.Font);
			// The position is computed by hand from the measured size. Example: a width of 100 and
			// text 30 wide gives X = 50 - 15 = 35 when centred. When far-aligned it gives 100 - 30
			// - 4 = 66 with a border, or 68 without one. Near alignment leaves X at 0.
			bool centerAligned = stringFormat.Alignment == StringAlignment.Center;
			if (centerAligned)
			{
				rectangle.X = rectangle.Left + rectangle.Width / 2 - (int)sizeF.Width / 2;
			}
			else
			{
				bool farAligned = stringFormat.Alignment == StringAlignment.Far;
				if (farAligned)
				{
					bool noBorder = this.PropBorder.BorderStyle == 0;
					if (noBorder)
					{
						rectangle.X = rectangle.Right - (int)sizeF.Width - 2;
					}
					else
					{
						rectangle.X = rectangle.Right - (int)sizeF.Width - 4;
					}
				}
			}
			bool middleAligned = stringFormat.LineAlignment == StringAlignment.Center;
			if (middleAligned)
			{
				// Vertical placement follows the same idea: a height of 40 and text 14 high gives
				// Y = 20 - 7 = 13 when centred, or 40 - 14 = 26 at the bottom.
				rectangle.Y = rectangle.Top + rectangle.Height / 2 - (int)sizeF.Height / 2;
			}
			else
			{
				bool bottomAligned = stringFormat.LineAlignment == StringAlignment.Far;
				if (bottomAligned)
				{
					rectangle.Y = rectangle.Bottom - (int)sizeF.Height;
				}
			}
			// The layout box shrinks to the measured text plus one pixel, so the string is drawn
			// at the computed X and Y.
			rectangle.Width = (int)sizeF.Width + 1;
			rectangle.Height = (int)sizeF.Height + 1;
			bool isUse = this._propShadow.IsUse;
			if (isUse)
			{
				brush = new SolidBrush(this._propShadow.ShadowColor);
				Rectangle layoutRectangle = new Rectangle(rectangle.Location, rectangle.Size);
				layoutRectangle.X += this._propShadow.Offset_X;
				layoutRectangle.Y += this._propShadow.Offset_Y;
				graphics.DrawString(s, this._propFont.Font, brush, layoutRectangle, stringFormat);
			}
			brush = new SolidBrush(this._propKeyboardLabel.ForeColor);
			graphics.DrawString(s, this._propFont.Font, brush, rectangle, stringFormat);
			// The border is drawn last so it stays on top of the fill and the text.
			this.DrawBorder(graphics, new Point(0, 0));
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			this.PropKeyboardLabel.ForeColor = ImageProcess.ColorConvert(this.PropKeyboardLabel.ForeColor, base.ColorType);
			this.PropKeyboardLabel.BackColor = ImageProcess.ColorConvert(this.PropKeyboardLabel.BackColor, base.ColorType);
		}

		public Stream GetXml()
		{
			// Returns the embedded attribute XML; GetManifestResourceStream returns null when no
			// resource has that name.
			return base.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_KeyboardLabel.KeyboardLabelXml.xml");
		}

		private Prop_Font _propFont;

		private Prop_Shadow _propShadow;

		private Prop_KeyboardLabel _propKeyboardLabel;
	}
}
