using System.Drawing;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Bezel pattern of the SV2201 panel (800x480 like the other SV panels): the design view sits at (86,75) inside the panel picture.
    /// </summary>
    public class SV2201DesignPattern : Vallera.DalmeRio.Design.DesignPattern
    {
        public SV2201DesignPattern()
        {
            this.DesignViewBound = new Rectangle(86, 75, 800, 480);
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.SV2201.png");
            this.Image = (Bitmap)Bitmap.FromStream(stream);
            this.Size = new Size(this.Image.Width, this.Image.Height);
        }

        /// <summary>
        /// Rings around the screen frame and around the design view.
        /// </summary>
        public override void Paint(DesignSurface surface, Graphics g)
        {
            base.Paint(surface, g);
            Rectangle rect = this.DesignViewBound;
            if (surface.Frame != null)
            {
                g.DrawRectangle(Pens.Black, rect.X - 3, rect.Y - 3, surface.Frame.Width + 5, surface.Frame.Height + 5);
                g.DrawRectangle(Pens.Gray, rect.X - 2, rect.Y - 2, surface.Frame.Width + 3, surface.Frame.Height + 3);
                g.DrawRectangle(Pens.Silver, rect.X - 1, rect.Y - 1, surface.Frame.Width + 1, surface.Frame.Height + 1);
            }
            g.DrawRectangle(Pens.Gray, rect.X - 6, rect.Y - 6, rect.Width + 11, rect.Height + 11);
            g.DrawRectangle(Pens.Gray, rect.X - 5, rect.Y - 5, rect.Width + 9, rect.Height + 9);
            g.DrawRectangle(Pens.Gray, rect.X - 4, rect.Y - 4, rect.Width + 7, rect.Height + 7);
        }
    }
}
