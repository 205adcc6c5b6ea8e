/*
 * Holds a component border's style and colours, draws the border with GDI+, and saves and loads
 * those settings in a fixed field order. Paint first fills the shared Points array from the
 * component's size and an origin, then picks which lines to draw by BorderStyle. Before making the
 * pens it converts each colour for the component's display colour depth. The two-argument overload
 * uses the component's own Left and Top as the origin. SaveToStream and LoadFromStream must keep
 * the same order: version, style, flag, then the centre, light and dark colours.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using Vallera.DalmeRio.Component;

	[Serializable]
	public class Prop_Border : IPersistentObject
	{
		/// <summary>
		/// 邊框的樣式
		/// </summary>
		public int BorderStyle = 0;
		public bool BorderFlag = true;
		public Color BorderColor = Color.White;
		public Color BorderLight = Color.White;
		public Color BorderDark = Color.DimGray;
		/// <summary>
		/// CoutLineLocation rewrites these corner points at the start of every Paint call, so they
		/// only hold for the current call and the current component size.
		/// </summary>
		private Point[] Points = new Point[6]; 	
		
		public Prop_Border()
		{
		}
	


		public void Paint(Graphics g,BaseComponent Bc,Point origin ) 
		{
			// Only style 4 uses these inner points, which sit one pixel inside the outer frame.
			Point[] New_Points = new Point[6];

			CoutLineLocation(Bc,origin);
			Color LightColor,DarkColor,CenterColor;
			LightColor = ImageProcess.ColorConvert(BorderLight,Bc.DisplayColorDepth);
			DarkColor = ImageProcess.ColorConvert(BorderDark,Bc.DisplayColorDepth);
			CenterColor = ImageProcess.ColorConvert(BorderColor,Bc.DisplayColorDepth);

			Pen penLight,penDark,penCenter;
			penLight = new Pen(LightColor);
			penDark =  new Pen(DarkColor);
			penCenter = new Pen(CenterColor);
			// Style 0 and any value outside 1 to 4 draw nothing; the pens are still created and
			// disposed.
			switch(BorderStyle)
			{
					//無樣式 平面 
				case 1:
					// Width-1 and Height-1 make the rectangle cover the same outer pixels as the
					// Points lines; for a 100 by 30 component at (10,20) it spans (10,20) to
					// (109,49).
					g.DrawRectangle(penCenter,origin.X,origin.Y,Bc.Width-1,Bc.Height-1);
					break;
					//凸樣式
				case 2:
					//文字框的上緣 和左 緣
					g.DrawLine(penLight,Points[0],Points[1]);
					g.DrawLine(penLight,Points[0],Points[2]);
					//文字框的下緣和右緣
					g.DrawLine(penDark,Points[4],Points[3]);
					g.DrawLine(penDark,Points[5],Points[3]);
					break;
					//凹樣式
				case 3:
					//文字框的上緣 和左 緣
					g.DrawLine(penDark,Points[0],Points[1]);
					g.DrawLine(penDark,Points[0],Points[2]);
					//文字框的下緣和右緣
					g.DrawLine(penLight,Points[4],Points[3]);
					g.DrawLine(penLight,Points[5],Points[3]);
					break;
					//3D樣式
				case 4:
					//文字框的上緣 和左 緣
					g.DrawLine(penLight,Points[0],Points[1]);
					g.DrawLine(penLight,Points[0],Points[2]);
					//文字框的下緣和右緣
					New_Points[0].X = origin.X + 1;
					New_Points[0].Y = origin.Y + 1;
					New_Points[1].X = origin.X + Bc.Width - 2;
					New_Points[1].Y = origin.Y + 1;
					New_Points[2].X = origin.X + 1;
					New_Points[2].Y = origin.Y + Bc.Height - 2;

					g.DrawLine(penDark,New_Points[0],New_Points[1]);
					g.DrawLine(penDark,New_Points[0],New_Points[2]);

					g.DrawLine(penDark,Points[4],Points[3]);
					g.DrawLine(penDark,Points[5],Points[3]);

					New_Points[3].X = origin.X + Bc.Width - 2;
					New_Points[3].Y = origin.Y + Bc.Height - 2;
					New_Points[4].X = origin.X + Bc.Width - 2;
					New_Points[4].Y = origin.Y;
					New_Points[5].X = origin.X + 1;
					New_Points[5].Y = origin.Y + Bc.Height - 2;

					g.DrawLine(penLight,New_Points[4],New_Points[3]);
					g.DrawLine(penLight,New_Points[5],New_Points[3]);
					break;
				case 0:
					break;
			}
			penCenter.Dispose();
			penLight.Dispose();
			penDark.Dispose();
		}

		public void Paint(Graphics g,BaseComponent Bc)
		{
			Paint(g,Bc,new Point(Bc.Left,Bc.Top));
		}
 
			private void CoutLineLocation(BaseComponent Bc,Point origin)
		{
			// Indexes 0 to 2 are top-left, top-right and bottom-left; 3 to 5 are bottom-right,
			// top-right and bottom-left again, so the styles draw top and left edges from point 0
			// and bottom and right edges into point 3.
			Points[0].X = origin.X;
			Points[0].Y = origin.Y;
			Points[1].X = origin.X + Bc.Width - 1;
			Points[1].Y = origin.Y;
			Points[2].X = origin.X;
			Points[2].Y = origin.Y + Bc.Height - 1;

			Points[3].X = origin.X + Bc.Width - 1;
			Points[3].Y = origin.Y + Bc.Height - 1;
			Points[4].X = origin.X + Bc.Width - 1;
			Points[4].Y = origin.Y;
			Points[5].X = origin.X;
			Points[5].Y = origin.Y + Bc.Height - 1;

		}

	#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int	Version;

			// The stored version is read to move past it; the remaining fields follow in one fixed
			// layout.
			Version = reader.ReadInt32();

			BorderStyle= reader.ReadInt32();
			BorderFlag = reader.ReadBoolean();

			BorderColor = reader.ReadColor();
			BorderLight = reader.ReadColor();
			BorderDark = reader.ReadColor();

		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write((int)2000);

			writer.Write(BorderStyle);
			writer.Write(BorderFlag);
			writer.Write(BorderColor);
			writer.Write(BorderLight);
			writer.Write(BorderDark);
		}

	#endregion
}
}
