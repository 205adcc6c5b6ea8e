/*
 * Defines a design pattern that shows an embedded device bitmap and paints layered borders around
 * its design view area. The constructor loads the image and sizes the pattern to it, and Paint
 * then draws on top of the base painting.
 */
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
namespace Vallera.DalmeRio.Project.F7000
{
    public class F7070DesignPattern : DesignPattern
    {
        public F7070DesignPattern()
        {
            //尺寸
            DesignViewBound = new Rectangle(57, 62, 480, 234);
            //显示的图片
            Stream resourceStream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Project.DesignPattern.F7070.png");
            // GetManifestResourceStream returns null when no resource has that name, so a missing
            // image makes this line throw.
            Bitmap srcBitmap = (Bitmap)Bitmap.FromStream(resourceStream);
            this.Image = srcBitmap;
            this.Size = new Size(this.Image.Width, this.Image.Height);
        }
        public override void Paint(Vallera.DalmeRio.DesignSurface surface, System.Drawing.Graphics g)
        {
            base.Paint(surface, g);
            //绘制框架
            Rectangle frameRect = DesignViewBound;
            if (surface.Frame != null)
            {
                // Three one-pixel rings sized from surface.Frame: DrawRectangle covers width+1
                // pixels, so the black ring spans X-3 to X+FrameWidth+2, gray X-2 to
                // X+FrameWidth+1, and silver X-1 to X+FrameWidth.
                g.DrawRectangle(Pens.Black, frameRect.X - 3, frameRect.Y - 3, surface.Frame.Width + 5, surface.Frame.Height + 5);
                g.DrawRectangle(Pens.Gray, frameRect.X - 2, frameRect.Y - 2, surface.Frame.Width + 3, surface.Frame.Height + 3);
                g.DrawRectangle(Pens.Silver, frameRect.X - 1, frameRect.Y - 1, surface.Frame.Width + 1, surface.Frame.Height + 1);
            }
            //绘制外边框
            g.DrawRectangle(Pens.Gray, frameRect.X - 6, frameRect.Y - 6, frameRect.Width + 11, frameRect.Height + 11);
            g.DrawRectangle(Pens.Gray, frameRect.X - 5, frameRect.Y - 5, frameRect.Width + 9, frameRect.Height + 9);
            g.DrawRectangle(Pens.Gray, frameRect.X - 4, frameRect.Y - 4, frameRect.Width + 7, frameRect.Height + 7);
        }
    }
}
