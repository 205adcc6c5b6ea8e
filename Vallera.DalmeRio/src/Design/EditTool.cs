/*
 * Routes painting and mouse input for one component being edited to that component's edit handler.
 * Paint and each mouse handler walk up the Parent chain summing Left and Top to convert between
 * surface coordinates and the component's local ones. Paint shifts the graphics to the component's
 * origin, draws a hatched frame unless selection is hidden, paints the component and shifts back.
 * Mouse events arrive at the handler in local coordinates, and a mouse down outside the component
 * ends editing and resets the tool.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Component;
namespace Vallera.DalmeRio.Design
{
	public class EditTool:Tool
	{
		BaseComponent _component;
		IDesignEditHandler _handler;

		public override Cursor Cursor
		{
			get
			{
				if(_handler!=null)
					return _handler.Cursor;
				else
					return Cursors.Default;
			}
		}

		Cursor _cursor=Cursors.Default;

		public EditTool(BaseComponent component)
		{
			_component=component;
			// The handler is captured once here; if it is null, all mouse input is ignored and the
			// cursor stays Default.
			_handler=component.DesignEditHandler;
		}

		public override void DesignTimeUninitial(IDesignSurface doc)
		{
			doc.EndEdit();
		}

		public override void Paint(IDesignSurface doc,PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			BaseComponent node=_component;
			// Example: a component at Left 10 inside a parent at Left 50 whose own parent is null
			// ends with rect.X 60.
			Rectangle rect=new Rectangle(0,0,node.Width,node.Height);
			while(node!=null)
			{
				rect.X+=node.Left;
				rect.Y+=node.Top;
				node=node.Parent;
			}
			e.Graphics.TranslateTransform(rect.X,rect.Y,MatrixOrder.Append);
			
			if(!doc.HideSelection)
			{
				// The two nested rectangles are filled with the path's default alternate mode,
				// which leaves the inner area empty and draws a band three pixels wide around the
				// component.
				GraphicsPath path=new GraphicsPath();
				path.AddRectangle(new Rectangle(-1,-1,_component.Width+1,_component.Height+1));
				path.AddRectangle(new Rectangle(-4,-4,_component.Width+7,_component.Height+7));
				Brush brush=new HatchBrush(HatchStyle.DarkUpwardDiagonal,Color.White,Color.FromArgb(0,255,0));
				g.FillPath(brush,path);
				brush.Dispose();
				path.Dispose();
			}
			
			_component.Paint(new DrawingEventArgs(e.Graphics,doc.GridSize,false,e.ClipRectangle,Vallera.DalmeRio.Component.DrawMode.Design, doc.Project));
			// Undoes the translation so later painting on the same Graphics is not offset.
			e.Graphics.TranslateTransform(-rect.X,-rect.Y,MatrixOrder.Append);

		}

		public override void MouseDown(IDesignSurface doc, MouseEventArgs e)
		{
			if(_handler!=null)
			{
				BaseComponent node=_component;
				Point p=new Point(e.X,e.Y);
				while(node!=null)
				{
					p.X-=node.Left;
					p.Y-=node.Top;
					node=node.Parent;
				}

				// Example: the component at absolute 60,40 with width 100 gets local X 100 for a
				// click at 160, which is outside, so editing ends.
				if(p.X<0 || p.Y<0 || p.X>=_component.Width || p.Y>=_component.Height)
				{
					doc.EndEdit();
					doc.ResetTool();
					doc.RedrawContent(true);
					return;
				}

				MouseEventArgs arg=new MouseEventArgs(e.Button,e.Clicks,p.X,p.Y,e.Delta);
				// The surface is handed to the handler before each call.
				_handler.DesignSurface=doc;
				_handler.MouseDown(doc,arg);
			}
		}

		public override void MouseMove(IDesignSurface doc, MouseEventArgs e)
		{
			if(_handler!=null)
			{
				BaseComponent node=_component;
				Point p=new Point(e.X,e.Y);
				while(node!=null)
				{
					p.X-=node.Left;
					p.Y-=node.Top;
					node=node.Parent;
				}
				MouseEventArgs arg=new MouseEventArgs(e.Button,e.Clicks,p.X,p.Y,e.Delta);

				_handler.DesignSurface=doc;
				_handler.MouseMove(doc,arg);
			}
		}

		public override void MouseUp(IDesignSurface doc, MouseEventArgs e)
		{
			if(_handler!=null)
			{
				BaseComponent node=_component;
				Point p=new Point(e.X,e.Y);
				while(node!=null)
				{
					p.X-=node.Left;
					p.Y-=node.Top;
					node=node.Parent;
				}
				MouseEventArgs arg=new MouseEventArgs(e.Button,e.Clicks,p.X,p.Y,e.Delta);

				_handler.DesignSurface=doc;
				_handler.MouseUp(doc,arg);
			}
		}
	}
}
