/*
 * Rubber-band rectangle dragged out on the design surface. Start anchors a 1x1 bound at the press
 * point, and End turns the press and current points into an inclusive rectangle. Show and Hide
 * decide whether Paint draws it. Bound stays unzoomed; Paint scales it by Zoom and draws a
 * translucent sky-blue fill with an opaque border.
 */
using System.Drawing;

namespace Vallera.DalmeRio.Design
{
    //选择框
    public class SelectionFrame
    {
        public Rectangle Bound
        {
            get{ return _bound;}
        }
        Color _selectFillColor=Color.FromArgb(64,Color.SkyBlue);
        Color _selectForeColor=Color.FromArgb(255,Color.SkyBlue);
        Rectangle _bound=Rectangle.Empty;
        bool _visible;
        public float Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }

        float _zoom = 1.0f;
        Point _startPos=Point.Empty;
        Point _endPos=Point.Empty;
        public SelectionFrame()
        {
        }
        
        public void Paint(Graphics g)
        {
            if(_visible==false)  return;
            Brush _selBrush=new System.Drawing.SolidBrush(this._selectFillColor);
            Pen _selPen=new System.Drawing.Pen(this._selectForeColor,1);
            // Zoom is applied only when drawing; e.g. bound (10,20,30,40) at zoom 2 draws at
            // (20,40,60,80).
            RectangleF r = new RectangleF(_bound.X * _zoom, _bound.Y * _zoom, _bound.Width * _zoom , _bound.Height * _zoom  ); 
            g.FillRectangle(_selBrush,r);
            g.DrawRectangle(_selPen,r.X,r.Y,r.Width,r.Height);
            _selPen.Dispose();
            _selBrush.Dispose();
        }
        public void Start(int x,int y)
        {
            // Until End runs, Bound is this single pixel.
            _bound=new Rectangle(new Point(x,y), new Size(1,1));
            _startPos=new Point(x,y);
        }
        public void End(int x,int y)
        {
            // Either corner may be the start point, and both end pixels are included. Start
            // (10,20) and end (4,25) give X 4 width 7, Y 20 height 6.
            Rectangle rect=new Rectangle(0,0,0,0);
            _endPos=new Point(x,y);
            //if comes the point at right and transform back
            if(_startPos.X>_endPos.X)    
            {
                rect.X=_endPos.X;
                rect.Width=_startPos.X-_endPos.X+1;
            }
            else
            {
                rect.X=_startPos.X;
                rect.Width=_endPos.X-_startPos.X+1;
            }
            if(_startPos.Y>_endPos.Y)
            {
                rect.Y=_endPos.Y;
                rect.Height=_startPos.Y-_endPos.Y+1;
            }
            else
            {
                rect.Y=_startPos.Y;
                rect.Height=_endPos.Y-_startPos.Y+1;
            }
            _bound=rect;
        }
        public void Hide()
        {
            _visible=false;
        }
        public void Show()
        {
            _visible=true;
        }
    }
   
}
