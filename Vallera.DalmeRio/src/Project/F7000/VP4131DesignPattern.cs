/*
 * Device background for the designer. It loads an embedded PNG, sizes itself to that image, and
 * places an 800x600 design view at (86,75). Paint draws the base image, then nested outlines
 * around the current frame and around the whole view.
 */
using System.Drawing;

using System.Resources;
using System.IO;
using System.Drawing.Drawing2D;

using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;

using Vallera.DalmeRio.Property;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Summary description for VP4131DesignPattern.
    /// </summary>
    public class VP4131DesignPattern : DesignPattern
    {
        public VP4131DesignPattern()
        {
            base.DesignViewBound = new Rectangle(86, 75, 800, 600);
            // GetManifestResourceStream returns null when the resource name does not match, and
            // FromStream then throws.
            Stream stream = this.GetType().Assembly.GetManifestResourceStream(@"Vallera.DalmeRio.Project.DesignPattern.VP4131.png");
            Bitmap bmp = (Bitmap)Bitmap.FromStream(stream);
            base.Image = bmp;
            base.Size = new Size(base.Image.Width, base.Image.Height);
        }


        public override void Paint(DesignSurface surface, Graphics g)
        {
            base.Paint(surface, g);

            Rectangle rect = base.DesignViewBound;

            if (surface.Frame != null)
            {
                // Three 1-pixel outlines sit just outside the frame. With X = 86 and a frame width
                // of 640, the silver line spans x 85..726 around content at 86..725, and the black
                // line spans 83..728.
                g.DrawRectangle(Pens.Black, rect.X - 3, rect.Y - 3, surface.Frame.Width + 5, surface.Frame.Height + 5);
                g.DrawRectangle(Pens.Gray, rect.X - 2, rect.Y - 2, surface.Frame.Width + 3, surface.Frame.Height + 3);
                g.DrawRectangle(Pens.Silver, rect.X - 1, rect.Y - 1, surface.Frame.Width + 1, surface.Frame.Height + 1);
            }


            // Three gray outlines sit 4 to 6 pixels outside the full view. With X = 86 and a width
            // of 800, the outermost spans x 80..891 around the view's 86..885.
            g.DrawRectangle(Pens.Gray, rect.X - 6, rect.Y - 6, rect.Width + 11, rect.Height + 11);
            g.DrawRectangle(Pens.Gray, rect.X - 5, rect.Y - 5, rect.Width + 9, rect.Height + 9);
            g.DrawRectangle(Pens.Gray, rect.X - 4, rect.Y - 4, rect.Width + 7, rect.Height + 7);
        }

    }
}
