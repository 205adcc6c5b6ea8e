/*
 * Device frame for the SV3231 design view. It loads the device picture from an embedded resource
 * and sizes itself to that picture. It places the 800x480 design area at (86,75), and when
 * painting it draws bevels around the frame and three gray borders around the design area.
 */
using System.Resources;
using System.Drawing;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// SV3231的設計型樣
	/// </summary>
	public class SV3231DesignPattern : Vallera.DalmeRio.Design.DesignPattern
	{
		/// <summary>
		/// 建構子
		/// </summary>
		public SV3231DesignPattern()
		{
			// The design area's position inside the device picture, where the screen is drawn.
			this.DesignViewBound = new Rectangle(86,75,800,480);
			
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.SV3231.png");
			Bitmap bitmap = (Bitmap) Bitmap.FromStream(stream);
			this.Image = (System.Drawing.Image)bitmap;

			// The pattern's size follows the loaded image, not the design area.
			this.Size = new Size(this.Image.Width,this.Image.Height);
		}
		
		public override void Paint(DesignSurface surface, Graphics g)
		{
			base.Paint (surface, g);
			
			Rectangle designBound = this.DesignViewBound;
			
			// The bevel follows the current frame's size, so it is drawn only when a frame exists.
			if (surface.Frame != null)
			{
				//畫框背景
				g.DrawRectangle(Pens.Black,designBound.X - 3,designBound.Y - 3,surface.Frame.Width + 5,surface.Frame.Height + 5);
				g.DrawRectangle(Pens.Gray,designBound.X - 2,designBound.Y - 2,surface.Frame.Width + 3,surface.Frame.Height + 3);
				g.DrawRectangle(Pens.Silver,designBound.X - 1,designBound.Y - 1,surface.Frame.Width + 1,surface.Frame.Height + 1);
			}
			
			//畫外框
			g.DrawRectangle(Pens.Gray,designBound.X - 6,designBound.Y - 6,designBound.Width + 11,designBound.Height + 11);
			g.DrawRectangle(Pens.Gray,designBound.X - 5,designBound.Y - 5,designBound.Width + 9,designBound.Height + 9);
			g.DrawRectangle(Pens.Gray,designBound.X - 4,designBound.Y - 4,designBound.Width + 7,designBound.Height + 7);
		}
	}
}
