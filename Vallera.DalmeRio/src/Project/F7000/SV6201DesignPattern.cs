/*
 * Describes a design pattern whose backdrop is an embedded bitmap, with an 800 by 480 design area
 * placed at (86, 75) inside it; Paint draws nested borders around that area and around the current
 * frame.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Project.F7000
{
    public class SV6201DesignPattern : Design.DesignPattern
    {
        public SV6201DesignPattern()
            : base()
        {
            DesignViewBound = new Rectangle(86, 75, 800, 480);

            System.IO.Stream ps = GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.SV6201.png");
            Bitmap bm = (Bitmap)Image.FromStream(ps);
            Image = bm;

            this.Size = new Size(Image.Width, Image.Height);
        }

        public override void Paint(DesignSurface surface,Graphics g)
        {
            base.Paint(surface,g);
            //paint the border around the design view
            Rectangle rc = this.DesignViewBound;
            BaseScreen frame = surface.Frame;
            if (frame != null)
            {
                // The three rings sit 3, 2 and 1 pixels outside the frame on every side: a
                // rectangle starting at X-3 with width W+5 ends at X+W+2, which is three past the
                // last pixel X+W-1.
                g.DrawRectangle(Pens.Black, rc.X - 3, rc.Y - 3, frame.Width + 5, frame.Height + 5);
                g.DrawRectangle(Pens.Gray, rc.X - 2, rc.Y - 2, frame.Width + 3, frame.Height + 3);
                g.DrawRectangle(Pens.Silver, rc.X - 1, rc.Y - 1, frame.Width + 1, frame.Height + 1);
            }
            g.DrawRectangle(Pens.Gray, rc.X - 6, rc.Y - 6, rc.Width + 11, rc.Height + 11);
            g.DrawRectangle(Pens.Gray, rc.X - 5, rc.Y - 5, rc.Width + 9, rc.Height + 9);
            g.DrawRectangle(Pens.Gray, rc.X - 4, rc.Y - 4, rc.Width + 7, rc.Height + 7);            
        }
    }
}
