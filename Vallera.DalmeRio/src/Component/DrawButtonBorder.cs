/*
 * Draws button borders and faces with GDI+. DrawBorder sends style numbers 0 to 7 to one private
 * method each, passing the target rectangle, a state flag and a colour array. Most styles take a
 * light colour from color[1] and a shadow colour from color[2], and the state flag swaps which
 * sides get them. Style 7 tiles an embedded bitmap chosen by state. DrawStyle8 builds a gradient
 * from color[1] alone. The methods leave some settings changed on the caller's Graphics, such as
 * RenderingOrigin in style 0.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for DrawButtonBorder.
	/// </summary>
	public class DrawButtonBorder
	{
		public DrawButtonBorder()
		{
		}


		/// <summary>
		/// Style values 0 through 7 each select a method, and any other value draws nothing. Styles
		/// 2 to 6 index color[1] and color[2], and style 1 indexes color[1], so a shorter array
		/// throws there. Styles 0 and 7 do not read the array. Where state matters, false puts the
		/// light colour at top-left and true swaps the sides. Style 1 ignores state.
		/// </summary>
		public static void DrawBorder(Graphics g, int style, Rectangle rect, bool state, Color[]color)
		{
			switch(style) 
			{
				case 0:
					DrawStyle0(g,rect,state,color);
					break;
				case 1:
					DrawStyle1(g,rect,state,color);
					break;
				case 2:
					DrawStyle2(g,rect,state,color);
					break;
				case 3:
					DrawStyle3(g,rect,state,color);
					break;
				case 4:
					DrawStyle4(g,rect,state,color);
					break;
				case 5:
					DrawStyle5(g,rect,state,color);
					break;
				case 6:
					DrawStyle6(g,rect,state,color);
					break;
				case 7:
					DrawStyle7(g,rect,state,color);
					break;
			}
		}

		/// <summary>
		/// Ignores state and color. The rectangle is shrunk by one because DrawRectangle covers
		/// Width+1 by Height+1 pixels, and the same shrunken rectangle is reused for both hatch
		/// fills.
		/// </summary>
		private static void DrawStyle0(Graphics g, Rectangle rect, bool state, Color[]color) 
		{
			Brush brush;
			Pen pen;

			brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent05, Color.White, Color.Transparent); 
			pen = new Pen(Color.White);
			rect.Width-=1;
			rect.Height-=1;
			g.RenderingOrigin = new Point(rect.X, rect.Y);
			g.FillRectangle(brush, rect);
			brush.Dispose();
			
			brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent05, Color.Black, Color.Transparent);
			// Moving RenderingOrigin one pixel diagonally shifts the black 5% hatch pattern
			// against the white one, so the two dot sets do not land on the same pixels.
			g.RenderingOrigin = new Point(rect.X+1, rect.Y+1);
			g.FillRectangle(brush, rect);	

			// With pen width 1, dashes and gaps of 5 give a pattern that repeats every 20 pixels.
			pen.DashPattern = new float[]{5,5,5,5};
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
			g.DrawRectangle(pen, rect);

			pen.Color = Color.Black;
			// An offset of 25 is 5 past one 20-pixel period, which moves the black dashes by one
			// dash length. They fall into the gaps of the white pass, so the frame alternates
			// white and black segments.
			pen.DashOffset = 25;
			g.DrawRectangle(pen, rect);

			pen.Dispose();

		}

		/// <summary>
		/// Draws a one-pixel outline in color[1]. It is inset by one on width and height so the
		/// right and bottom edges stay inside rect. The state flag has no effect.
		/// </summary>
		private static void DrawStyle1(Graphics g, Rectangle rect, bool state, Color[]color) 
		{
			Pen borderPen;
			Rectangle r=new Rectangle( rect.X, rect.Y, rect.Width-1, rect.Height-1);
			borderPen = new Pen(color[1], 1);	
			g.DrawRectangle(borderPen, r);
			borderPen.Dispose();
		}

		/// <summary>
		/// Draws a one-pixel bevel from two three-point polylines that meet at the top-right and
		/// bottom-left corners. For rect (0,0,50,20), r is (0,0,49,19), topLeft is
		/// (0,19),(0,0),(49,0) and bottomRight is (49,0),(49,19),(0,19).
		/// </summary>
		private static void DrawStyle2(Graphics g, Rectangle rect, bool state, Color[]color) 
		{
			Point []topLeft=new Point[3];
			Point []bottomRight=new Point[3];
			Pen penLight;
			Pen penShadow;

			penLight = new Pen(color[1]);
			penShadow = new Pen(color[2]);
			
			Rectangle r=new Rectangle( rect.X, rect.Y, rect.Width-1, rect.Height-1);
			topLeft[0] = new Point(r.X,r.Bottom);
			topLeft[1] = new Point(r.X,r.Y);
			topLeft[2] = new Point(r.Right,r.Y);

			bottomRight[0] = new Point(r.Right,r.Y);
			bottomRight[1] = new Point(r.Right,r.Bottom);
			bottomRight[2] = new Point(r.X,r.Bottom);

			if (state == false)
			{
				g.DrawLines(penLight,topLeft);
				g.DrawLines(penShadow,bottomRight);
			}
			else
			{
				g.DrawLines(penLight,bottomRight);
				g.DrawLines(penShadow,topLeft);
			}

			penLight.Dispose();
			penShadow.Dispose();
		}


		/// <summary>
		/// Draws the style 2 bevel moved one pixel inward on every side. The black outline on r is
		/// drawn last, so the bevel lines never cover it.
		/// </summary>
		private static void DrawStyle3(Graphics g, Rectangle rect, bool state, Color[]color) 
		{
			Pen penLight;
			Pen penShadow;
			Point []topLeft= new Point[3];
			Point []bottomRight= new Point[3];

			penLight = new Pen(color[1]);
			penShadow = new Pen(color[2]);
			
			Rectangle r=new Rectangle(rect.X, rect.Y, rect.Width-1, rect.Height-1);
			topLeft[0] = new Point(r.X+1,r.Bottom-1);
			topLeft[1] = new Point(r.X+1,r.Y+1);
			topLeft[2] = new Point(r.Right-1,r.Y+1);

			bottomRight[0] = new Point(r.Right-1,r.Y+1);
			bottomRight[1] = new Point(r.Right-1,r.Bottom-1);
			bottomRight[2] = new Point(r.X+1,r.Bottom-1);

			if (state == false)
			{
				g.DrawLines(penLight,topLeft);
				g.DrawLines(penShadow,bottomRight);
			}
			else
			{
				g.DrawLines(penLight,bottomRight);
				g.DrawLines(penShadow,topLeft);
			}
			
			g.DrawRectangle(Pens.Black,r);

			penLight.Dispose();
			penShadow.Dispose();
		}

		/// <summary>
		/// Draws a three-pixel bevel from two filled seven-point polygons. Each one traces two
		/// outer edges and returns along the matching edges 3 pixels inside, ending on its start
		/// point. Unlike style 2, r keeps the full size, so the polygons reach rect.Right and
		/// rect.Bottom. For rect (0,0,40,20), topLeft is
		/// (0,20),(0,0),(40,0),(37,3),(3,3),(3,17),(0,20).
		/// </summary>
		private static void DrawStyle4(Graphics g, Rectangle rect, bool state, Color[]color) 
		{
			Brush brushLight;
			Brush brushShadow;
			Point[]topLeft=new Point[7];
			Point[]bottomRight=new Point[7];


			brushLight = new SolidBrush(color[1]);
			brushShadow = new SolidBrush(color[2]);
			
			Rectangle r=new Rectangle( rect.X, rect.Y, rect.Width, rect.Height);

			topLeft[0] = new Point(r.X, r.Bottom);
			topLeft[1] = new Point(r.X, r.Y);
			topLeft[2] = new Point(r.Right, r.Y);
			topLeft[3] = new Point(r.Right-3, r.Y+3);
			topLeft[4] = new Point(r.X+3, r.Y+3);
			topLeft[5] = new Point(r.X+3, r.Bottom-3);
			topLeft[6] = new Point(r.X, r.Bottom);

			bottomRight[0] = new Point(r.Right, r.Y);
			bottomRight[1] = new Point(r.Right, r.Bottom);
			bottomRight[2] = new Point(r.X, r.Bottom);
			bottomRight[3] = new Point(r.X+3, r.Bottom-3);
			bottomRight[4] = new Point(r.Right-3, r.Bottom-3);
			bottomRight[5] = new Point(r.Right-3, r.Y+3);
			bottomRight[6] = new Point(r.Right, r.Y);


			// The second fill is painted over the first, so along the diagonal corner edges the
			// two polygons share, the second colour shows.
			if (state == false)
			{
				g.FillPolygon(brushLight, topLeft);
				g.FillPolygon(brushShadow, bottomRight);
			}
			else
			{
				g.FillPolygon(brushLight, bottomRight);
				g.FillPolygon(brushShadow, topLeft);
			}

			brushLight.Dispose();
			brushShadow.Dispose();
		}

	
		/// <summary>
		/// Uses the same polygons as style 4. Here the brush named brushLight is a 50% hatch of
		/// color[1] and color[2], and brushShadow is solid color[1]. With state false the solid
		/// colour fills the top-left polygon and the hatch fills the bottom-right one; true swaps
		/// them.
		/// </summary>
		private static void DrawStyle5(Graphics g, Rectangle rect, bool state, Color[]color) 
		{
			Brush brushLight;
			Brush brushShadow;
			Point[]topLeft=new Point[7];
			Point[]bottomRight=new Point[7];
			
			brushLight = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50, color[1],color[2]); 
			brushShadow = new SolidBrush(color[1]);
			
			Rectangle r=new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);

			topLeft[0] = new Point(r.X, r.Bottom);
			topLeft[1] = new Point(r.X, r.Y);
			topLeft[2] = new Point(r.Right, r.Y);
			topLeft[3] = new Point(r.Right-3, r.Y+3);
			topLeft[4] = new Point(r.X+3, r.Y+3);
			topLeft[5] = new Point(r.X+3, r.Bottom-3);
			topLeft[6] = new Point(r.X, r.Bottom);

			bottomRight[0] = new Point(r.Right, r.Y);
			bottomRight[1] = new Point(r.Right, r.Bottom);
			bottomRight[2] = new Point(r.X, r.Bottom);
			bottomRight[3] = new Point(r.X+3, r.Bottom-3);
			bottomRight[4] = new Point(r.Right-3, r.Bottom-3);
			bottomRight[5] = new Point(r.Right-3, r.Y+3);
			bottomRight[6] = new Point(r.Right, r.Y);
			if (state == false)
			{
				g.FillPolygon(brushShadow,topLeft);
				g.FillPolygon(brushLight,bottomRight);
			}
			else
			{
				g.FillPolygon(brushShadow,bottomRight);
				g.FillPolygon(brushLight,topLeft);
			}

			brushLight.Dispose();
			brushShadow.Dispose();


		}

		/// <summary>
		/// Uses the style 4 geometry on a rectangle shrunk by one. Both polygons are outlined in
		/// black after filling, so the outlines and the diagonal seams stay on top of the fills.
		/// </summary>
		private static void DrawStyle6(Graphics g, Rectangle rect, bool state, Color[]color) 
		{

			Brush brushLight;
			Brush brushShadow;
			Point[]topLeft=new Point[7];
			Point[]bottomRight=new Point[7];


			brushLight = new SolidBrush(color[1]);
			brushShadow = new SolidBrush(color[2]);
			
			Rectangle r=new Rectangle( rect.X, rect.Y, rect.Width-1, rect.Height-1);

			topLeft[0] = new Point(r.X, r.Bottom);
			topLeft[1] = new Point(r.X, r.Y);
			topLeft[2] = new Point(r.Right, r.Y);
			topLeft[3] = new Point(r.Right-3, r.Y+3);
			topLeft[4] = new Point(r.X+3, r.Y+3);
			topLeft[5] = new Point(r.X+3, r.Bottom-3);
			topLeft[6] = new Point(r.X, r.Bottom);

			bottomRight[0] = new Point(r.Right, r.Y);
			bottomRight[1] = new Point(r.Right, r.Bottom);
			bottomRight[2] = new Point(r.X, r.Bottom);
			bottomRight[3] = new Point(r.X+3, r.Bottom-3);
			bottomRight[4] = new Point(r.Right-3, r.Bottom-3);
			bottomRight[5] = new Point(r.Right-3, r.Y+3);
			bottomRight[6] = new Point(r.Right, r.Y);


			if (state == false)
			{
				g.FillPolygon(brushLight, topLeft);
				g.FillPolygon(brushShadow, bottomRight);
			}
			else
			{
				g.FillPolygon(brushLight, bottomRight);
				g.FillPolygon(brushShadow, topLeft);
			}

			g.DrawPolygon(Pens.Black,topLeft);
			g.DrawPolygon(Pens.Black,bottomRight);
			
			brushLight.Dispose();
			brushShadow.Dispose();

		}

		/// <summary>
		/// Draws a nine-slice of a 12x12 region of the bitmap chosen by state. r cuts the source
		/// into a 3x3 grid of 4x4 tiles, and t keeps corners 4x4, stretches edges along one axis
		/// and stretches the centre both ways. For rect (0,0,100,30), t[1] is (4,0,92,4), t[3] is
		/// (0,4,4,22), t[4] is (4,4,92,22) and t[8] is (96,26,4,4). rect must be at least 8 by 8,
		/// or the middle sizes go negative.
		/// </summary>
		private static void DrawStyle7(Graphics g, Rectangle rect, bool state, Color[]color) 
		{
			System.Drawing.Image image;
			if(state==false) 
			{
				image=System.Drawing.Image.FromStream(typeof(DrawButtonBorder).Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_BitSwitch.button_1.bmp"));
			} 
			else 
			{
				image=System.Drawing.Image.FromStream(typeof(DrawButtonBorder).Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_BitSwitch.button_2.bmp"));
			}
			// PixelOffsetMode applies to the nine DrawImage calls only. It is set back to None
			// afterwards, so later drawing on g uses None.
			g.PixelOffsetMode=System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			Rectangle[] r=new Rectangle[9];
			Rectangle[] t=new Rectangle[9];

			r[0].X=0;
			r[0].Y=0;
			r[0].Width=4;
			r[0].Height=4;

			r[1].X=4;
			r[1].Y=0;
			r[1].Width=4;
			r[1].Height=4;

			r[2].X=8;
			r[2].Y=0;
			r[2].Width=4;
			r[2].Height=4;

			r[3].X=0;
			r[3].Y=4;
			r[3].Width=4;
			r[3].Height=4;

			r[4].X=4;
			r[4].Y=4;
			r[4].Width=4;
			r[4].Height=4;

			r[5].X=8;
			r[5].Y=4;
			r[5].Width=4;
			r[5].Height=4;


			r[6].X=0;
			r[6].Y=8;
			r[6].Width=4;
			r[6].Height=4;

			r[7].X=4;
			r[7].Y=8;
			r[7].Width=4;
			r[7].Height=4;

			r[8].X=8;
			r[8].Y=8;
			r[8].Width=4;
			r[8].Height=4;

			t[0].X=rect.X;
			t[0].Y=rect.Y;
			t[0].Width=4;
			t[0].Height=4;

			t[1].X=rect.X+4;
			t[1].Y=rect.Y;
			t[1].Width=rect.Width-8;
			t[1].Height=4;

			t[2].X=rect.X+rect.Width-4;
			t[2].Y=rect.Y;
			t[2].Width=4;
			t[2].Height=4;

			t[3].X=rect.X;
			t[3].Y=rect.Y+4;
			t[3].Width=4;
			t[3].Height=rect.Height-8;

			t[4].X=rect.X+4;
			t[4].Y=rect.Y+4;
			t[4].Width=rect.Width-8;
			t[4].Height=rect.Height-8;

			t[5].X=rect.X+rect.Width-4;
			t[5].Y=rect.Y+4;
			t[5].Width=4;
			t[5].Height=rect.Height-8;


			t[6].X=rect.X;
			t[6].Y=rect.Y+rect.Height-4;
			t[6].Width=4;
			t[6].Height=4;

			t[7].X=rect.X+4;
			t[7].Y=rect.Y+rect.Height-4;
			t[7].Width=rect.Width-8;
			t[7].Height=4;

			t[8].X=rect.X+rect.Width-4;
			t[8].Y=rect.Y+rect.Height-4;
			t[8].Width=4;
			t[8].Height=4;

			for(int i=0;i<9;i++) 
			{
				g.DrawImage(image,t[i],r[i],GraphicsUnit.Pixel);
			}

			g.PixelOffsetMode=System.Drawing.Drawing2D.PixelOffsetMode.None;
			image.Dispose();

		}
		/// <summary>
		/// Builds a gradient face from color[1] alone; state is not read. Each op entry blends the
		/// base colour toward white by its highlight weight out of 255. op[0] is the base colour,
		/// and op[8] and op[9] are about halfway to white. For R=100 and weight 128,
		/// (100*127+255*128)/255 = 45340/255, which truncates to 177. Only op[0] to op[9] are set.
		/// </summary>
		private static void DrawStyle8(Graphics g, Rectangle rect, bool state, Color[]color)
		{	 

			int[] highlight ={0,16,32,48,64,80,96,112,128,128};
			Color Wow = color[1];
			Color[] op = new Color[20];
			for (int i = 0; i<highlight.Length; i++)
			{
				int r = (Wow.R*(255-highlight[i]) + 255*highlight[i])/255;
				int g1 = (Wow.G*(255-highlight[i]) + 255 * highlight[i])/255;
				int b = (Wow.B*(255-highlight[i]) + 255 * highlight[i])/255;
				op[i] = Color.FromArgb(r,g1,b);
			}

			Pen pen;
			pen = new Pen(op[0],1);
			
			// Draws the outline in the base colour. Each edge stops one pixel short of the corner,
			// so the corner pixels stay empty.
			g.DrawLine(pen, rect.X+1, rect.Y, rect.Right-2, rect.Y);
			g.DrawLine(pen,rect.Right-1,rect.Y+1,rect.Right-1,rect.Bottom-2);
			g.DrawLine(pen, rect.X+1, rect.Bottom-1, rect.Right-2, rect.Bottom-1);
			g.DrawLine(pen, rect.X, rect.Y+1 , rect.X, rect.Bottom-2);
			pen.Dispose();
			
			pen = new Pen(op[4],1);
			g.DrawLine(pen, rect.X+1, rect.Y+1, rect.Right-2, rect.Y+1);
			pen.Dispose();

			pen = new Pen(op[5],1);
			g.DrawLine(pen, rect.X+1, rect.Y+2, rect.Right-2, rect.Y+2);
			pen.Dispose();

			// This pen stays open through the fill loop below and is disposed after it.
			pen = new Pen(op[9],1);
			g.DrawLine(pen, rect.X+1, rect.Y+3, rect.Right-2, rect.Y+3);
		
			Brush brush;
		
			// The area between the 4-pixel top and bottom margins is split into four bands,
			// lightest at the top, and the last band takes the remainder. For Height 30, 22/4 = 5,
			// so the bands are 5, 5, 5 and 7 pixels high, filled with op[8], op[7], op[6] and
			// op[5].
			int each_high=(rect.Height-8)/4;
			int id = rect.Y+4;
			for(int i=0; i<4;i++)
			{	
				if(i==3)
				{each_high= rect.Height-8-each_high*3;}
				brush = new SolidBrush(op[8-i]);
				g.FillRectangle(brush, rect.X+1, id, rect.Width-2, each_high);
				brush.Dispose();
				id +=each_high;
			}

			pen.Dispose();
		
			// The rows above the bottom edge get lighter going up: op[3], then op[4], then op[5].
			pen = new Pen(op[3],1);
			g.DrawLine(pen, rect.X+1, rect.Bottom-2, rect.Right-2, rect.Bottom-2);
			pen.Dispose();

			pen = new Pen(op[4],1);
			g.DrawLine(pen, rect.X+1, rect.Bottom-3, rect.Right-2, rect.Bottom-3);
			pen.Dispose();
		
			pen = new Pen(op[5],1);
			g.DrawLine(pen, rect.X+1, rect.Bottom-4, rect.Right-2, rect.Bottom-4);
			pen.Dispose();
			// Vertical lines one and two pixels inside each side, in op[5] and then the lighter
			// op[7], run between the rows just inside the top and bottom outline.
			pen = new Pen(op[5],1);
			g.DrawLine(pen, rect.X+1,rect.Y+1,rect.X+1,rect.Bottom-2);
			g.DrawLine(pen, rect.Right-2,rect.Y+1,rect.Right-2,rect.Bottom-2);
			pen.Dispose();

			pen = new Pen(op[7],1);
			g.DrawLine(pen, rect.X+2,rect.Y+1, rect.X+2, rect.Bottom-2);
			g.DrawLine(pen, rect.Right-3,rect.Y+1,rect.Right-3,rect.Bottom-2);
			pen.Dispose();

		}
		
	}
}
