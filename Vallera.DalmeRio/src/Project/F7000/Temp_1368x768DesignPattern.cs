/*
 * Supplies the 1368 by 768 design backdrop: an embedded image sets the pattern size, and the
 * screen area starts at (86, 75). Paint draws a three-line gray border outside that area and, when
 * the surface has a frame, a black, gray and silver border that follows the frame's size instead.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Project.F7000
{
	public class Temp_1368x768DesignPattern : DesignPattern
	{
		public Temp_1368x768DesignPattern()
		{
			this.DesignViewBound = new Rectangle(
				86,
				75,							
				1368,
				768);

			Stream _pattern = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.Temp_1368x768.png");
			// The resource stream stays open; an Image made by Image.FromStream needs its stream
			// while the image is in use.
			Bitmap _bmp = (Bitmap)Image.FromStream(_pattern);
			this.Image = _bmp;
			this.Size = new Size(this.Image.Width,this.Image.Height);
		}

		public override void Paint(DesignSurface surface, Graphics g)
		{
			base.Paint (surface, g);

			Rectangle _SimViewArea = this.DesignViewBound;

			if(surface.Frame != null)
			{
				// Drawn from the frame's size, so this border tracks the frame even when it
				// differs from the 1368 by 768 area; the silver line ends one pixel past the
				// frame's right and bottom edges.
				g.DrawRectangle(Pens.Black	,_SimViewArea.X-3,_SimViewArea.Y-3,surface.Frame.Width+5,surface.Frame.Height+5);
				g.DrawRectangle(Pens.Gray	,_SimViewArea.X-2,_SimViewArea.Y-2,surface.Frame.Width+3,surface.Frame.Height+3);
				g.DrawRectangle(Pens.Silver	,_SimViewArea.X-1,_SimViewArea.Y-1,surface.Frame.Width+1,surface.Frame.Height+1);
			}

			// With the area at 86,75 and 1368 by 768, these lines land on columns 80-82 and
			// 1457-1459 and rows 69-71 and 846-848.
			g.DrawRectangle(Pens.Gray	,_SimViewArea.X-6,_SimViewArea.Y-6,_SimViewArea.Width+11,_SimViewArea.Height+11);
			g.DrawRectangle(Pens.Gray	,_SimViewArea.X-5,_SimViewArea.Y-5,_SimViewArea.Width+9 ,_SimViewArea.Height+9 );
			g.DrawRectangle(Pens.Gray	,_SimViewArea.X-4,_SimViewArea.Y-4,_SimViewArea.Width+7 ,_SimViewArea.Height+7 );
		}
	}
}
