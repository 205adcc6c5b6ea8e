/*
 * Draws bevelled buttons, scroll arrows, scroll thumbs, whole scroll bars and multi-line aligned
 * text onto a GDI+ Graphics, all through stateless static helpers. DrawScrollBar is the composite
 * entry point: it fills the bar, calls DrawScrollButton for the two end arrows and then
 * DrawScrollBlock for the thumb, which it sizes and places from the value range. DrawText splits
 * the text with GetLines, maps the alignment with AlignToStringFormat and positions each line
 * itself. Each drawing method creates its own pens and brushes and disposes them before it
 * returns, while the caller keeps the Graphics and the Font.
 */
using System;
using System.Drawing;
using System.Collections;

using Vallera.DalmeRio;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// PartPainter draws basic UI parts of the graphics controls, such as 
	/// buttons, scroll bars and aligned text.
	/// </summary>
	public class PartPainter 
	{
		#region UI Control

		/// <summary>
		/// Draw Button
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="backColor"></param>
		public static void DrawButton(Graphics g,Rectangle rect,Color backColor)
		{
			// A zero or negative size draws nothing.
			if(rect.Width<=0 || rect.Height<=0)
				return;

			Color pen_white = Color.FromArgb(255,255,255);
			Color pen_gray = Color.FromArgb(64,64,64);
			
			Brush brush_black=new SolidBrush(Color.FromArgb(0,0,0));
			Brush brush_back=new SolidBrush(backColor);

			Pen penWhite = new Pen(pen_white,1);
			Pen penGray = new Pen(pen_gray,1);

			g.FillRectangle(brush_back,rect);

			// Width and height are reduced by one because DrawRectangle strokes one pixel past the
			// given size; without this the right and bottom edges would fall outside rect.
			g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			
			// Two nested white lines along the left and top form the highlight of a raised bevel;
			// they stop short of the bottom-right corner so the shadow lines can meet there.
			g.DrawLine(penWhite, rect.Left + 1, rect.Bottom - 3, rect.Left + 1, rect.Top + 1);
			g.DrawLine(penWhite, rect.Left + 1, rect.Top + 1, rect.Right - 3, rect.Top + 1);
			g.DrawLine(penWhite, rect.Left + 2, rect.Bottom - 4, rect.Left + 2, rect.Top + 2);
			g.DrawLine(penWhite, rect.Left + 2, rect.Top + 2, rect.Right - 4, rect.Top + 2);

			
			// Two nested dark gray lines along the bottom and right form the shadow that completes
			// the raised look.
			g.DrawLine(penGray, rect.Left+2, rect.Bottom-2, rect.Right-2, rect.Bottom-2);
			g.DrawLine(penGray, rect.Right-2, rect.Bottom-2, rect.Right-2, rect.Top+1);
			g.DrawLine(penGray, rect.Left+3, rect.Bottom-3, rect.Right-3, rect.Bottom-3);
			g.DrawLine(penGray, rect.Right-3, rect.Bottom-3, rect.Right-3, rect.Top+2);

			penWhite.Dispose();
			penGray.Dispose();
			brush_black.Dispose();
			brush_back.Dispose();
		}

		/// <summary>
		/// Draw scroll vertical or Horizontal button
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect">ScrollButton position</param>
		/// <param name="director">0:left 1:right 2:up 3:down</param>
		/// <param name="backColor"></param>
		public static void DrawScrollButton(Graphics g, Rectangle rect,int director,Color backColor)
		{
			// Draws the same raised bevel as DrawButton and then a black filled triangle pointing
			// the way director gives; a zero or negative size draws nothing.
			if(rect.Width<=0 || rect.Height<=0)
				return;

			Color pen_white = Color.FromArgb(255,255,255);
			Color pen_gray = Color.FromArgb(64,64,64);
			
			Brush brush_black=new SolidBrush(Color.FromArgb(0,0,0));
			Brush brush_back=new SolidBrush(backColor);

			Pen penWhite = new Pen(pen_white,1);
			Pen penGray = new Pen(pen_gray,1);

			g.FillRectangle(brush_back,rect);

			g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			
			g.DrawLine(penWhite, rect.Left + 1, rect.Bottom - 3, rect.Left + 1, rect.Top + 1);
			g.DrawLine(penWhite, rect.Left + 1, rect.Top + 1, rect.Right - 3, rect.Top + 1);
			g.DrawLine(penWhite, rect.Left + 2, rect.Bottom - 4, rect.Left + 2, rect.Top + 2);
			g.DrawLine(penWhite, rect.Left + 2, rect.Top + 2, rect.Right - 4, rect.Top + 2);

			
			g.DrawLine(penGray, rect.Left+2, rect.Bottom-2, rect.Right-2, rect.Bottom-2);
			g.DrawLine(penGray, rect.Right-2, rect.Bottom-2, rect.Right-2, rect.Top+1);
			g.DrawLine(penGray, rect.Left+3, rect.Bottom-3, rect.Right-3, rect.Bottom-3);
			g.DrawLine(penGray, rect.Right-3, rect.Bottom-3, rect.Right-3, rect.Top+2);

			PointF[] pts=null;
			
			// Triangle corners are fractions of the button size, relative to its top-left,
			// spanning 30% to 70% of each side; for a 20x20 button with director 0 they are
			// (6,10), (14,14) and (14,6), which points left. The fourth point repeats the first to
			// close the polygon. Any director outside 0 to 3 leaves pts null, so only the bevel is
			// drawn.
			switch(director)
			{
				case 0:
					pts = new PointF[4];
					pts[0]=new PointF(rect.Width*0.3f,rect.Height*0.5f);
					pts[1]=new PointF(rect.Width*0.7f,rect.Height*0.7f);
					pts[2]=new PointF(rect.Width*0.7f,rect.Height*0.3f);
					pts[3]=pts[0];
					break;
				case 1:
					pts = new PointF[4];
					pts[0]=new PointF(rect.Width*0.3f,rect.Height*0.3f);
					pts[1]=new PointF(rect.Width*0.3f,rect.Height*0.7f);
					pts[2]=new PointF(rect.Width*0.7f,rect.Height*0.5f);
					pts[3]=pts[0];
					break;
				case 2:
					pts = new PointF[4];
					pts[0]=new PointF(rect.Width*0.5f,rect.Height*0.3f);
					pts[1]=new PointF(rect.Width*0.3f,rect.Height*0.7f);
					pts[2]=new PointF(rect.Width*0.7f,rect.Height*0.7f);					
					pts[3]=pts[0];
					break;
				case 3:
					pts = new PointF[4];
					pts[0]=new PointF(rect.Width*0.3f,rect.Height*0.3f);
					pts[1]=new PointF(rect.Width*0.5f,rect.Height*0.7f);
					pts[2]=new PointF(rect.Width*0.7f,rect.Height*0.3f);					
					pts[3]=pts[0];
					break;
			}

			if(pts!=null)
			{
				// Shifts the relative points to the button's actual position on the Graphics.
				for(int i=0;i<pts.Length;i++)
				{
					pts[i].X+=rect.X;
					pts[i].Y+=rect.Y;
				}
				g.FillPolygon(brush_black,pts);
			}


			penWhite.Dispose();
			penGray.Dispose();
			brush_black.Dispose();
			brush_back.Dispose();
		}

		/// <summary>
		/// Draw scroll horizontal or vertical block
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect">Block rectangle</param>
		/// <param name="fillArea">Are size in the view.</param>
		/// <param name="pos">Block position</param>
		/// <param name="style">0:horizontal 1:vertical</param>
		public static void DrawScrollBlock(Graphics g, Rectangle rect, int fillArea, int pos,int style)
		{
			// Draws the thumb inside the track rect: with style 0 it is fillArea pixels wide and
			// starts pos pixels from the left, with any other style it is fillArea pixels tall and
			// starts pos pixels from the top. It gets a light gray fill and the same white and
			// dark gray bevel as the buttons, and nothing clips it to rect, so pos and fillArea
			// alone decide where it lands.
			if(rect.Width<=0 || rect.Height<=0)
				return;

			Color pen_white = Color.FromArgb(255,255,255);
			Color pen_gray = Color.FromArgb(64,64,64);
			
			Pen penWhite = new Pen(pen_white,1);
			Pen penGray = new Pen(pen_gray,1);
			Brush brush_back=new SolidBrush(Color.FromArgb(204,204,204));

			if(style==0)
			{
				g.FillRectangle(brush_back,new Rectangle(rect.Left+pos,rect.Y+1,fillArea,rect.Height-3));

				g.DrawLine(penWhite, rect.Left + pos, rect.Bottom - 3, rect.Left + pos, rect.Top + 1);
				g.DrawLine(penWhite, rect.Left + pos, rect.Top + 1, rect.Left + pos + fillArea - 1, rect.Top + 1);
				g.DrawLine(penWhite, rect.Left + pos + 1, rect.Bottom - 4, rect.Left + pos + 1, rect.Top + 2);
				g.DrawLine(penWhite, rect.Left + pos + 1, rect.Top + 2, rect.Left + pos + fillArea - 2, rect.Top + 2);

				
				g.DrawLine(penGray, rect.Left + pos, rect.Bottom - 3, rect.Left + pos + fillArea - 1, rect.Bottom - 3);
				g.DrawLine(penGray, rect.Left + pos+fillArea - 1, rect.Bottom - 3, rect.Left + pos + fillArea - 1, rect.Top + 1);
				g.DrawLine(penGray, rect.Left + pos + 1, rect.Bottom - 4, rect.Left + pos + fillArea - 2, rect.Bottom - 4);
				g.DrawLine(penGray, rect.Left + pos + fillArea - 2, rect.Bottom - 4, rect.Left + pos + fillArea - 2, rect.Top + 2);
			}
			else
			{
				g.FillRectangle(brush_back,new Rectangle(rect.X+1,rect.Y+pos,rect.Width-3,fillArea));

				g.DrawLine(penWhite, rect.Left + 1, rect.Top + pos + fillArea - 1, rect.Left + 1, rect.Top + pos);
				g.DrawLine(penWhite, rect.Left + 1, rect.Top + pos, rect.Right - 3, rect.Top + pos);
				g.DrawLine(penWhite, rect.Left + 2, rect.Top + pos + fillArea - 2, rect.Left + 2, rect.Top + pos + 1);
				g.DrawLine(penWhite, rect.Left + 2, rect.Top + pos + 1, rect.Right - 4, rect.Top + pos + 1);
			
			
				g.DrawLine(penGray, rect.Left + 1, rect.Top + pos + fillArea - 1, rect.Right - 3, rect.Top + pos + fillArea - 1);
				g.DrawLine(penGray, rect.Right - 3, rect.Top + pos + fillArea-1, rect.Right - 3, rect.Top + pos);
				g.DrawLine(penGray, rect.Left + 2, rect.Top + pos + fillArea - 2, rect.Right - 4, rect.Top + pos + fillArea - 2);
				g.DrawLine(penGray, rect.Right - 4, rect.Top + pos + fillArea-2, rect.Right - 4, rect.Top + pos + 1);
			}


			penWhite.Dispose();
			penGray.Dispose();
			brush_back.Dispose();
		}
		/// <summary>
		/// Draw scroll vertical or Horizontal button and block
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect">Scroll size and position</param>
		/// <param name="style">0:horizontal 1:vertical</param>
		/// <param name="buttonArea">button length</param>
		/// <param name="lagerValue">page size</param>
		/// <param name="value">value</param>
		/// <param name="min">minimal value</param>
		/// <param name="max">maximal value</param>
		public static void DrawScrollBar(Graphics g, Rectangle rect,int style, int buttonArea, 
			int lagerValue, int value, int min, int max)
		{

			// The bar is drawn as a background, two arrow buttons of length buttonArea at the
			// ends, a bordered track between them and a thumb whose size and position come from
			// the clamped inputs below.
			Color color=Color.FromArgb(204,204,204);
			Brush brush_back=new SolidBrush(Color.FromArgb(204,204,204));
			Brush brush_fill=new SolidBrush(Color.FromArgb(236,236,236));
			
			// value is made relative to min and clamped into 0..max-min; an inverted range (max <
			// min) becomes zero, which pins the thumb to the start.
			int valueRange = max - min;
			int block=0;
			int blockPos=0;
			
			value=value-min;
			
			if(valueRange<0)
				valueRange=0;
			if(value<0)
				value=0;
			if(value>valueRange)
				value=valueRange;

			// lagerValue acts as the percentage of the track that the thumb covers, clamped to
			// 1..100.
			if(lagerValue<=0)
				lagerValue=1;
			else if(lagerValue>=100)
				lagerValue=100;

			g.FillRectangle(brush_back,rect);

			Rectangle iconRect=new Rectangle();
			
			if(style==0)
			{
				iconRect.Width = buttonArea;
				iconRect.Height = rect.Height;
				iconRect.Y = rect.Y;
				iconRect.X = rect.X;
				DrawScrollButton(g,iconRect,0,color);
			
				iconRect.Width = buttonArea;
				iconRect.Height = rect.Height;
				iconRect.Y = rect.Y;
				iconRect.X = rect.X + rect.Width - buttonArea;
				DrawScrollButton(g,iconRect,1,color);
			
				g.FillRectangle(brush_fill, rect.X+buttonArea, rect.Y, rect.Width - buttonArea * 2-1, rect.Height - 1);
				g.DrawRectangle(Pens.Black, rect.X+buttonArea, rect.Y, rect.Width - buttonArea*2 - 1, rect.Height-1);
				
				// The track interior excludes the black border: for a 200-pixel-wide bar with
				// buttonArea 16 it is 200 - 32 - 2 = 166 pixels.
				iconRect.Width=rect.Width-buttonArea*2-2;
				iconRect.Height=rect.Height-1;
				iconRect.Y=rect.Y+1;
				iconRect.X=rect.X+buttonArea+1;

				// Thumb length is a percentage of the track and is never below 10 pixels; with
				// lagerValue 20 and a 166-pixel track it is 20 * 166 / 100 = 33 in integer
				// arithmetic.
				block=lagerValue*iconRect.Width/100;
				if(block<=10)
					block=10;

				// The offset spreads the value over the free track length; with min 0, max 100 and
				// value 50 it is (166 - 33) * 50 / 100 = 66. A zero range avoids dividing by zero
				// and keeps the thumb at the start.
				if(valueRange!=0)
					blockPos=(iconRect.Width-block)*value/valueRange;
				else
					blockPos=0;

				DrawScrollBlock(g,iconRect,block,blockPos,0);
			}
			else
			{
				// The vertical style mirrors the horizontal branch along Y, with the up and down
				// arrows at the top and bottom ends.
				iconRect.Width = rect.Width;
				iconRect.Height = buttonArea;
				iconRect.Y = rect.Y;
				iconRect.X = rect.X;
				DrawScrollButton(g,iconRect,2,color);
			
				iconRect.Width = rect.Width;
				iconRect.Height = buttonArea;
				iconRect.Y = rect.Y + rect.Height - buttonArea;
				iconRect.X =  rect.X;
				DrawScrollButton(g,iconRect,3,color);
			
				g.FillRectangle(brush_fill, rect.X, rect.Y+buttonArea, rect.Width-1, rect.Height - buttonArea * 2 - 1);
				g.DrawRectangle(Pens.Black, rect.X, rect.Y+buttonArea, rect.Width-1, rect.Height-buttonArea*2-1);
				
				iconRect.Width=rect.Width-1;
				iconRect.Height=rect.Height-buttonArea*2-2;
				iconRect.Y=rect.Y+buttonArea+1;
				iconRect.X=rect.X+1;

				// Thumb length and offset follow the same rules as the horizontal case, measured
				// along the track height.
				block=lagerValue*iconRect.Height/100;
				if(block<=10)
					block=10;

				if(valueRange!=0)
					blockPos=(iconRect.Height-block)*value/valueRange;
				else
					blockPos=0;

				DrawScrollBlock(g,iconRect,block,blockPos,1);
			}

			brush_back.Dispose();
			brush_fill.Dispose();
		}
		#endregion

		#region Text

		/// <summary>
		/// Splits text into lines only at carriage-return/line-feed pairs. A '\r' is never
		/// appended; instead it sets a flag so the next character is checked as the line break. The
		/// last line is added only if it is non-empty, so "abc\r\ndef" gives two lines, "abc\r\n"
		/// gives one and an empty string gives none. Because the StringBuilder's maximum capacity
		/// is Int16.MaxValue (32767), a longer single line throws.
		/// </summary>
		private static string[] GetLines(string text)
		{
			ArrayList lines = new ArrayList();
			bool wantNewline = false;
			System.Text.StringBuilder sb = new System.Text.StringBuilder(128, System.Int16.MaxValue);
			foreach (char c in text.ToCharArray())
			{
				if (wantNewline)
				{
					if (c == '\n')
					{
						lines.Add(sb.ToString());
						sb.Remove(0, sb.Length);
					}
					wantNewline = false;
				}
				else if (c == '\r')
				{
					wantNewline = true;
				}
				else
				{
					sb.Append(c);
				}
			}
			if (sb.Length > 0) lines.Add(sb.ToString());
			
			return (string[])lines.ToArray(typeof(string));
		}

		private static void AlignToStringFormat(ContentAlignment align, StringFormat format)
		{			
			// Maps each ContentAlignment to a horizontal Alignment and a vertical LineAlignment:
			// Left/Top become Near, Center/Middle become Center and Right/Bottom become Far. A
			// value not listed leaves format unchanged.
			switch (align)
			{
				case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Near;
					break;
				
				case ContentAlignment.MiddleLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
					break;
				
				case ContentAlignment.BottomLeft:
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Far;
					break;
			}
		}

		/// <summary>
		/// Draw text in a range rectangle.
		/// </summary>
		/// <param name="g">graphics</param>
		/// <param name="text">text</param>
        /// <param name="font">font</param>
		/// <param name="rect">rect range</param>
		/// <param name="align">text align</param>
		/// <param name="foreColor">forecolor</param>
		/// <param name="colorType">forecolor type</param>
		public static void DrawText(Graphics g, string text,Font font, Rectangle rect, ContentAlignment align,Color foreColor,HmiColorType colorType)
		{
            // Draws the text line by line inside rect and computes each line's vertical position
            // itself, instead of letting DrawString lay out the whole block.
            Rectangle rectangle = rect;

            Brush brush = new SolidBrush(ImageProcess.ColorConvert(foreColor, colorType));
			
			// The format is a clone because the alignment and flags are changed below, and
			// changing the shared GenericTypographic instance would affect every other user of it.
			StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
			AlignToStringFormat(align, stringFormat);

            // Lines never wrap, no fallback font replaces missing glyphs, and trailing spaces
            // count toward the measured width, which matters for center and right alignment.
            stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            stringFormat.FormatFlags |= StringFormatFlags.NoFontFallback | StringFormatFlags.MeasureTrailingSpaces;

			string[] lines = GetLines(text);

            // The line step is the font's ascent plus descent scaled from design units to the
            // Graphics line height, (ascent + descent) / lineSpacing * GetHeight(g), truncated to
            // an int, so any extra gap that line spacing adds beyond ascent plus descent is left
            // out.
            int designedHeight = font.FontFamily.GetLineSpacing(font.Style);
            int designedAscent = font.FontFamily.GetCellDescent(font.Style) + font.FontFamily.GetCellAscent(font.Style);
            int actualHeight = (int)((float)designedAscent / (float)designedHeight * font.GetHeight(g));

            // Each line is drawn into a rectangle one font.Height tall, and the rectangle moves
            // down by actualHeight per line.
            rectangle.Height = font.Height;

            // The whole block's vertical offset comes from the alignment: for rect Y 0 and height
            // 100 with two lines of actualHeight 15, Center gives Y = (100 - 30) / 2 = 35 and Far
            // gives Y = 100 - 30 = 70.
            if (stringFormat.LineAlignment == StringAlignment.Near)
            {
                rectangle.Y = rect.Y;
            }
            else if (stringFormat.LineAlignment == StringAlignment.Center)
            {
                rectangle.Y = rect.Y + (rect.Height - actualHeight * lines.Length) / 2;
            }
            else
            {
                rectangle.Y = rect.Bottom - actualHeight * lines.Length;
            }
            
            // LineAlignment is reset to Near so DrawString places each line at the top of its own
            // rectangle; leaving Center or Far would shift every line a second time inside that
            // rectangle.
            stringFormat.LineAlignment = StringAlignment.Near;
            	
			// Paint each line in turn
			for (int i = 0; i< lines.Length; i++)
			{
                g.DrawString(lines[i],font,brush, rectangle, stringFormat);
                rectangle.Y += actualHeight;
			}

			stringFormat.Dispose();
			brush.Dispose();
		}

		#endregion
	}
}
