/*
 * Shows the device picture from an embedded PNG as a design pattern, with a 320 by 240 design area
 * placed at 70, 44 inside it. Painting draws nested outlines around that area.
 */
using System.IO;
using System.Resources;
using System.Reflection;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project;


namespace Vallera.DalmeRio.Project.F7000
{
public class F7060MDesignPattern : Vallera.DalmeRio.Design.DesignPattern
{
	public F7060MDesignPattern()
	{
		// The offset and size place the design area inside the picture.
		this.DesignViewBound = new Rectangle(70,44,320,240);
		Stream InputStream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.F7060M.png");
		Bitmap bitmap = (Bitmap)Image.FromStream(InputStream);
		this.Image = bitmap;
		// The pattern takes the size of the loaded picture.
		this.Size = new Size(this.Image.Width,this.Image.Height);

	}

	public override void Paint(DesignSurface surface,Graphics g)
	{
		base.Paint(surface, g);
		Rectangle rect = this.DesignViewBound;

		// Three one-pixel rings, black, gray and silver, step inward, and are sized by the surface
		// frame rather than the bound. For a frame 320 wide, the black ring starts at X-3 with
		// width 325.
		if(surface.Frame!=null)
		{
			g.DrawRectangle( Pens.Black,rect.X-3,rect.Y-3,surface.Frame.Width+5,surface.Frame.Height+5);
			g.DrawRectangle( Pens.Gray,rect.X-2,rect.Y-2,surface.Frame.Width+3,surface.Frame.Height+3);
			g.DrawRectangle( Pens.Silver,rect.X-1,rect.Y-1,surface.Frame.Width+1,surface.Frame.Height+1);
		}

		// Three gray rings at 6, 5 and 4 pixels outside the bound are drawn even when there is no
		// frame. With width 320, the outermost spans X-6 to X+325.
		g.DrawRectangle( Pens.Gray,rect.X-6,rect.Y-6,rect.Width+11,rect.Height+11);
		g.DrawRectangle( Pens.Gray,rect.X-5,rect.Y-5,rect.Width+9,rect.Height+9);
		g.DrawRectangle( Pens.Gray,rect.X-4,rect.Y-4,rect.Width+7,rect.Height+7);
	}

}
}
