/*
 * Design pattern for the F7060T device outline. The constructor loads an embedded PNG, sizes the
 * pattern to that image, and sets the area where the screen design appears: 320×234 pixels at
 * (70,44). Paint draws the base pattern, then a three-line bevel around the current frame, then
 * three gray outlines around the design area.
 */
using System.Drawing;
using System.IO;
namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// F7060T 的外型設計圖樣。
	/// </summary>
	public class F7060TDesignPattern : Vallera.DalmeRio.Design.DesignPattern 
	{
		/// <summary>
		/// 初始化 F7060TDesignPattern 類別的新執行個體。
		/// </summary>
		public F7060TDesignPattern()
		{
			DesignViewBound = new Rectangle(70,44,320,234);
			// The resource name must match the embedded file's full manifest name.
			Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.F7060T.png");
			Bitmap bitmap = (Bitmap)Image.FromStream(stream);
			Image= bitmap ;
			this.Size = new System.Drawing.Size(Image.Width,Image.Height);
		}
		/// <summary>
		/// 覆寫父類別的方法。
		/// </summary>
		/// <param name="surface"></param>
		/// <param name="g"></param>
		public override void Paint(Vallera.DalmeRio.DesignSurface surface,Graphics g)
		{
			base.Paint(surface,g);

			// 顯示 DesignView 的範圍
			Rectangle range = this.DesignViewBound;
			
			// 畫出 Frame 部分
			if(surface.Frame != null)
			{
				// Draws nested outlines 3, 2 and 1 pixels outside the design area's top-left
				// corner, sized from the frame. For example, with a frame 320 wide, the black
				// outline is drawn 325 wide.
				g.DrawRectangle(Pens.Black,range.X-3,range.Y-3,surface.Frame.Width+5,surface.Frame.Height+5);
				g.DrawRectangle(Pens.Gray,range.X-2,range.Y-2,surface.Frame.Width+3,surface.Frame.Height+3);
				g.DrawRectangle(Pens.Silver,range.X-1,range.Y-1,surface.Frame.Width+1,surface.Frame.Height+1);
			}


			// These outlines sit 6, 5 and 4 pixels outside the whole design area. For 320×234, the
			// outermost starts at (64,38) and is 331×245.
			g.DrawRectangle(System.Drawing.Pens.Gray,range.X-6,range.Y-6,range.Width+11,range.Height+11);
			g.DrawRectangle(System.Drawing.Pens.Gray,range.X-5,range.Y-5,range.Width+9,range.Height+9);
			g.DrawRectangle(System.Drawing.Pens.Gray,range.X-4,range.Y-4,range.Width+7,range.Height+7);
		}
	}
}
