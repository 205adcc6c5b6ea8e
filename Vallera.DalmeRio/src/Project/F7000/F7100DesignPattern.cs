/*
 * Provides a designer backdrop for another device model: its image comes from an embedded PNG with
 * a 640 × 480 screen area, and painting adds outlines around that area. Unlike the F7050 pattern,
 * it has no hotspots or mouse handling.
 */
using System.Drawing;
using System.IO;

using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Project.F7000
{
	public class F7100DesignPattern : DesignPattern
	{
		public F7100DesignPattern()
		{
			this.DesignViewBound = new Rectangle(86, 75, 640, 480);

			Stream resource = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.F7100.png");
			Bitmap img = (Bitmap)Bitmap.FromStream(resource);

			this.Image = img;
			this.Size  = new Size( Image.Width, Image.Height);
		}

		public override void Paint(DesignSurface surface, Graphics g)
		{
			base.Paint(surface, g);

			Rectangle bound = this.DesignViewBound;

			// The inner three outlines follow the open frame's size from the bound's corner; the
			// outer three, drawn whether or not a frame is open, follow DesignViewBound itself.
			if (surface.Frame != null)
			{
				g.DrawRectangle(Pens.Black, bound.X-3, bound.Y-3, surface.Frame.Width+5, surface.Frame.Height+5);
				g.DrawRectangle(Pens.Gray, bound.X-2, bound.Y-2, surface.Frame.Width+3, surface.Frame.Height+3);
				g.DrawRectangle(Pens.Silver, bound.X-1, bound.Y-1, surface.Frame.Width+1, surface.Frame.Height+1);
			}
				
			g.DrawRectangle(Pens.Gray, bound.X-6, bound.Y-6, bound.Width+11, bound.Height+11);
			g.DrawRectangle(Pens.Gray, bound.X-5, bound.Y-5, bound.Width+9, bound.Height+9);
			g.DrawRectangle(Pens.Gray, bound.X-4, bound.Y-4, bound.Width+7, bound.Height+7);
		}
	}
}
