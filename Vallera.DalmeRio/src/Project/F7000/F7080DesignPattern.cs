/*
 * Design pattern for a 640x480 screen. It places the design view at (86,75) over an embedded
 * device image, sizes itself to that image and paints bevel rings around the view.
 */
using System.Drawing;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// F7080DesignPattern 的摘要描述。
    /// </summary>
    public class  F7080DesignPattern : Vallera.DalmeRio.Design.DesignPattern
    {
        public F7080DesignPattern()
        {
            // The view's offset within the device image; Paint draws every ring relative to it.
            this.DesignViewBound = new Rectangle(86, 75, 640, 480);
	        // GetManifestResourceStream returns null when no resource has this exact name, and
	        // loading the bitmap then fails.
	        System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.F7080.png");  
            Bitmap me = (Bitmap)Bitmap.FromStream(stream);
            this.Image = me;
            // The pattern takes the full image size, not the view size.
            this.Size = new Size(this.Image.Width, this.Image.Height); 

        }
        
        /// <summary>
        /// 描繪圖案
        /// </summary>
        /// <param name="surface">使用中的設計表層</param>
        /// <param name="g">繪圖介面</param>
        public override void Paint(DesignSurface surface, Graphics g)
        {
            base.Paint (surface, g);
            Rectangle rect = this.DesignViewBound;
            // When a frame exists, three rings follow the frame's size; the three outer rings
            // always follow the fixed bound. With X=86 and width 640, the outermost ring spans x
            // 80 to 731. That is six pixels outside the first and last content columns, 86 and
            // 725.
            if (surface.Frame != null)
            {
                g.DrawRectangle(System.Drawing.Pens.Black, rect.X - 3, rect.Y - 3, surface.Frame.Width + 5, surface.Frame.Height + 5);
                g.DrawRectangle(System.Drawing.Pens.Gray, rect.X - 2, rect.Y - 2, surface.Frame.Width + 3, surface.Frame.Height + 3);
                g.DrawRectangle(System.Drawing.Pens.Silver, rect.X - 1, rect.Y - 1, surface.Frame.Width + 1, surface.Frame.Height + 1);
            }
            g.DrawRectangle(System.Drawing.Pens.Gray, rect.X-6, rect.Y-6, rect.Width + 11, rect.Height + 11);
            g.DrawRectangle(System.Drawing.Pens.Gray, rect.X-5, rect.Y-5, rect.Width + 9, rect.Height + 9);
            g.DrawRectangle(System.Drawing.Pens.Gray, rect.X-4, rect.Y-4, rect.Width + 7, rect.Height + 7);			
        }
    }
}
