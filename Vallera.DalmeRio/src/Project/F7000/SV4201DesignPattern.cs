/*
 * Design-surface backdrop for the SV4201 model. The constructor loads an embedded PNG, sizes the
 * pattern to that image and sets the screen area to 800×480 at (86, 75). Paint draws the base
 * image and then outlines around that area.
 */
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Project.F7000
{
	#region SV4201Hi SV5104
	/// <summary> 
	/// SV4201 的 DesignPattern.
	/// </summary>
	public class SV4201DesignPattern : DesignPattern
	{
		public SV4201DesignPattern()
		{
			// Setup Design View Bound
			DesignViewBound = new Rectangle(86, 75, 800, 480);
			System.IO.Stream st = this.GetType().Assembly.GetManifestResourceStream(
				"Vallera.DalmeRio.Project.DesignPattern.SV4201.png");
			Bitmap bmp = (Bitmap)Bitmap.FromStream(st);
			base.Image = bmp;
			this.Size = new System.Drawing.Size(base.Image.Width, base.Image.Height); 
		}

		#region 繪圖介面
		/// <summary>
		/// 繪圖設計板的形態
		/// </summary>
		/// <param name="surface">繪圖板</param>
		/// <param name="g">圖像空間</param>
		public override void Paint(DesignSurface surface, System.Drawing.Graphics g)
		{
			base.Paint(surface, g);

			// Draw Design View Bound
			Rectangle rect = DesignViewBound;
			// When a frame exists, three nested outlines start at the bound's corner but take
			// their size from the frame, running from black outermost to silver innermost.
			if (surface.Frame != null)
			{
				g.DrawRectangle(Pens.Black, rect.X - 3, rect.Y - 3, surface.Frame.Width + 5, surface.Frame.Height + 5);
				g.DrawRectangle(Pens.Gray, rect.X - 2, rect.Y - 2, surface.Frame.Width + 3, surface.Frame.Height + 3);
				g.DrawRectangle(Pens.Silver, rect.X - 1, rect.Y - 1, surface.Frame.Width + 1, surface.Frame.Height + 1);
			}
			// Three gray outlines are drawn around the fixed bound; for (86, 75, 800, 480), the
			// outermost runs from (80, 69) to (891, 560).
			g.DrawRectangle(Pens.Gray, rect.X - 6, rect.Y - 6, rect.Width + 11, rect.Height + 11);
			g.DrawRectangle(Pens.Gray, rect.X - 5, rect.Y - 5, rect.Width + 9, rect.Height + 9);
			g.DrawRectangle(Pens.Gray, rect.X - 4, rect.Y - 4, rect.Width + 7, rect.Height + 7);
		}
		#endregion
	}
	#endregion
}
