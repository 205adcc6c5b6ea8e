using System.Drawing;
using System.Drawing.Design;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
namespace Vallera.DalmeRio.Component
{
	// Token: 0x0200009E RID: 158
	public class SF_KeyboardLabel : SF_Component, IAttributeXml
	{
		// Token: 0x0600058D RID: 1421 RVA: 0x00022EE8 File Offset: 0x000210E8
		public SF_KeyboardLabel()
		{
			// The label is created right-aligned with a two-tone outset border. These are the
			// defaults a new keyboard label starts with.
			this._propFont = new Prop_Font();
			this._propShadow = new Prop_Shadow();
			this._propKeyboardLabel = new Prop_KeyboardLabel();
			this.PropFont.Align = ContentAlignment.MiddleRight;
			base.PropBorder.BorderStyle = 3; // raised
		}

		// Token: 0x1700032F RID: 815
		// (get) Token: 0x0600058E RID: 1422 RVA: 0x00022F3C File Offset: 0x0002113C
		// (set) Token: 0x0600058F RID: 1423 RVA: 0x00022F54 File Offset: 0x00021154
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

		// Token: 0x17000330 RID: 816
		// (get) Token: 0x06000590 RID: 1424 RVA: 0x00022F60 File Offset: 0x00021160
		// (set) Token: 0x06000591 RID: 1425 RVA: 0x00022F78 File Offset: 0x00021178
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

		// Token: 0x17000331 RID: 817
		// (get) Token: 0x06000592 RID: 1426 RVA: 0x00022F84 File Offset: 0x00021184
		// (set) Token: 0x06000593 RID: 1427 RVA: 0x00022F9C File Offset: 0x0002119C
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

		// Token: 0x06000594 RID: 1428 RVA: 0x00022FA8 File Offset: 0x000211A8
		private void DrawBorder(Graphics g, Point origin)
		{
			base.PropBorder.Paint(g, this, origin);
		}

		// Token: 0x06000595 RID: 1429 RVA: 0x00023014 File Offset: 0x00021214
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			// Version marker for this block. The loader reads it and ignores it, and the property
			// blocks follow in a fixed order that the loader must match.
			writer.Write(1000);
			this._propFont.SaveToStream(writer, args);
			this._propShadow.SaveToStream(writer, args);
			this._propKeyboardLabel.SaveToStream(writer, args);
		}

		// Token: 0x06000596 RID: 1430 RVA: 0x00023064 File Offset: 0x00021264
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream(reader, args);
			reader.ReadInt32();
			this._propFont.LoadFromStream(reader, args);
			this._propShadow.LoadFromStream(reader, args);
			this._propKeyboardLabel.LoadFromStream(reader, args);
		}

		// Token: 0x06000597 RID: 1431 RVA: 0x000230B0 File Offset: 0x000212B0
		public override string GetDefaultName()
		{
			return "KeyboardLabel";
		}

		// Token: 0x06000598 RID: 1432 RVA: 0x000230C8 File Offset: 0x000212C8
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
			stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
			this._propFont.AlignToStringFormat(stringFormat);
			// The design view always shows a fixed "123" sample. Its measured size is used to
			// place the text box.
			string s = "123";
			SizeF sizeF = graphics.MeasureString(s, this._propFont.Font);
			bool centerAligned = stringFormat.Alignment == StringAlignment.Center;
			if (centerAligned)
			{
				// The code positions the text rectangle by hand from the measured sample size
				// instead of letting the layout rectangle do the alignment. For example, with a
				// width of 100 and a text width of 30, X = 50 - 15 = 35.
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
						// The right edge is inset by 2 pixels without a border and by 4 with one,
						// so the text stays clear of the border that DrawBorder paints last.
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
			// The rectangle is reduced to the measured text plus 1 pixel, so that the truncated
			// float size does not clip the last glyph.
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
			// The border is painted last so that it sits over both the fill and the text.
			this.DrawBorder(graphics, new Point(0, 0));
		}

		// Token: 0x06000599 RID: 1433 RVA: 0x00023380 File Offset: 0x00021580
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged();
			this.PropKeyboardLabel.ForeColor = ImageProcess.ColorConvert(this.PropKeyboardLabel.ForeColor, base.ColorType);
			this.PropKeyboardLabel.BackColor = ImageProcess.ColorConvert(this.PropKeyboardLabel.BackColor, base.ColorType);
		}

		// Token: 0x0600059A RID: 1434 RVA: 0x000233E4 File Offset: 0x000215E4
		public Stream GetXml()
		{
			return base.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_KeyboardLabel.KeyboardLabelXml.xml");
		}

		private Prop_Font _propFont;

		private Prop_Shadow _propShadow;

		private Prop_KeyboardLabel _propKeyboardLabel;
	}
}
