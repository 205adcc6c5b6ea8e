/*
 * Design pattern for a 1024x768 screen. It places the view at (86,75) on an embedded template
 * image and paints bevel rings around it.
 */
using System.Drawing;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Temp_1024x768DesignPattern 的摘要描述。
    /// </summary>
    public class  Temp_1024x768DesignPattern : Vallera.DalmeRio.Design.DesignPattern
    {
        public Temp_1024x768DesignPattern()
        {
            // The view's offset in the template image; all rings in Paint are drawn relative to
            // it.
            this.DesignViewBound = new Rectangle(86, 75, 1024, 768);
	        // If no manifest resource has this exact name, the stream is null and the bitmap load
	        // fails.
	        System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.Temp_1024x768.png");  
            Bitmap me = (Bitmap)Bitmap.FromStream(stream);
            this.Image = me;
            // The pattern is sized to the whole image, not to the view.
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
            // The three inner rings track the frame's size only when a frame is set. The three
            // outer rings track the fixed bound. With X=86 and width 1024, the outermost ring
            // spans x 80 to 1115, six pixels outside columns 86 and 1109.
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
