/*
 * Draws a component's border in one of several styles and saves or loads the border settings.
 * Paint first fills the shared Points array through CoutLineLocation, then converts the three
 * colors through ImageProcess.ColorConvert with the component's ColorType. It then draws the lines
 * that BorderStyle selects. The two-argument Paint uses the component's Left and Top as the
 * origin. SaveToStream writes a version number and then five fields, and LoadFromStream reads them
 * back in the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Property
{
    [Serializable]
    public class Prop_Border : IPersistentObject
    {
        //边界绘制风格
        //0,1,2,3,4
        public    int      BorderStyle = 0;
        public    bool     BorderFlag = true;
        public    Color    BorderColor = Color.White;
        public    Color    BorderLight = Color.White;
        public    Color    BorderDark = Color.DimGray;

        /// <summary>
        /// 需要绘制边线的坐标点
        /// </summary>
        private Point[] Points = new Point[6];

        public Prop_Border()
        {

        }

        public void Paint(Graphics g, BaseComponent Bc, Point origin) 
        {
            // Only style 4 uses these points, for its inner line.
            Point[] Ps = new Point[6];
            // Must run before the switch because styles 2, 3 and 4 read Points.
            CoutLineLocation(Bc, origin);
            Color lp = ImageProcess.ColorConvert(BorderLight, Bc.ColorType);
            Color ld = ImageProcess.ColorConvert(BorderDark, Bc.ColorType);

            Color cc = ImageProcess.ColorConvert(BorderColor, Bc.ColorType);

            Pen p1 = new Pen(lp);
            Pen p2 = new Pen(ld);

            Pen p = new Pen(cc);

            switch (BorderStyle)
            { 
                case 0:
                    //skip border draw
                    break;
                case 1:
                    //矩形
                    g.DrawRectangle(p, origin.X, origin.Y, Bc.Width - 1, Bc.Height - 1);
                    break;
                case 2:
                    //内陷 upper_left
                    g.DrawLine(p1, Points[0], Points[1]);
                    g.DrawLine(p1, Points[0], Points[2]);
                    g.DrawLine(p2, Points[4], Points[3]);
                    g.DrawLine(p2, Points[5], Points[3]);
                    break;
                case 3:
                    //外凸 down_right
                    g.DrawLine(p2, Points[0], Points[1]);
                    g.DrawLine(p2, Points[0], Points[2]);
                    g.DrawLine(p1, Points[4], Points[3]);
                    g.DrawLine(p1, Points[5], Points[3]);
                    break;
                case 4:
                    //浮雕
                    g.DrawLine(p1, Points[0], Points[1]);
                    g.DrawLine(p1, Points[0], Points[2]);

                    // For origin (10,20) and size 50x30 the inner corners are (11,21), (58,21) and
                    // (11,48), one pixel inside the outer line.
                    Ps[0].X = origin.X + 1;
                    Ps[0].Y = origin.Y + 1;

                    Ps[1].X = origin.X + Bc.Width - 2;
                    Ps[1].Y = origin.Y + 1;

                    Ps[2].X = origin.X + 1;
                    Ps[2].Y = origin.Y + Bc.Height - 2;

                    g.DrawLine(p2, Ps[0], Ps[1]);
                    g.DrawLine(p2, Ps[0], Ps[2]);
                    g.DrawLine(p2, Points[4], Points[3]);
                    g.DrawLine(p2, Points[5], Points[3]);

                    // The inner light right edge runs from (58,20) to (58,48) in the same example,
                    // starting on the top row.
                    Ps[3].X = origin.X + Bc.Width - 2;
                    Ps[3].Y = origin.Y + Bc.Height - 2;

                    Ps[4].X = origin.X + Bc.Width - 2;
                    Ps[4].Y = origin.Y;

                    Ps[5].X = origin.X + 1;
                    Ps[5].Y = origin.Y + Bc.Height - 2;
                    
                    g.DrawLine(p1, Ps[4], Ps[3]);
                    g.DrawLine(p1, Ps[5], Ps[3]);
                    break;
            }
            
            // Pens hold GDI+ handles, so all three are released after drawing.
            p.Dispose();
            p1.Dispose();
            p2.Dispose();
        }

        public void Paint(Graphics g, BaseComponent Bc) 
        {
            Paint(g, Bc, new Point(Bc.Left, Bc.Top));
        }
        /// <summary>
        /// 计算线的坐标位置
        /// </summary>
        private void CoutLineLocation(BaseComponent Bc, Point origin) 
        {
            Points[0].X = origin.X;
            Points[0].Y = origin.Y;

            Points[1].X = origin.X + Bc.Width - 1;
            Points[1].Y = origin.Y;

            Points[2].X = origin.X;
            Points[2].Y = origin.Y + Bc.Height - 1;

            Points[3].X = origin.X + Bc.Width - 1;
            Points[3].Y = origin.Y + Bc.Height - 1;

            Points[4].X = origin.X + Bc.Width - 1;
            Points[4].Y = origin.Y;

            Points[5].X = origin.X;
            Points[5].Y = origin.Y + Bc.Height - 1;
        }

        #region IPersistentObject 成员

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            //读版本信息
            int version = reader.ReadInt32();

            this.BorderStyle = reader.ReadInt32();
            this.BorderFlag = reader.ReadBoolean();
            this.BorderColor = reader.ReadColor();
            this.BorderLight = reader.ReadColor();
            this.BorderDark = reader.ReadColor();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            //1.写版本信息
            writer.Write(2000);

            //1.Write Border property
            writer.Write(this.BorderStyle);
            writer.Write(this.BorderFlag);
            writer.Write(this.BorderColor);
            writer.Write(this.BorderLight);
            writer.Write(this.BorderDark);
        }

        #endregion
    }
}
