/*
 * Defines a rectangular sub-area of a component with its own location, size and visibility.
 * Subclasses draw it by overriding OnPaint, and the virtual mouse callbacks here do nothing. Paint
 * moves the origin to the part's position and clips to its size, so OnPaint draws in local
 * coordinates starting at 0,0.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component.Part
{
	public class SF_BasePart : IMouseCallbackHandler
	{
		Point _location;
		Size _size;

		public virtual int Left { get { return _location.X; } set { _location.X = value; } }
		public virtual int Top { get { return _location.Y; } set { _location.Y = value; } }
		public virtual int Width { get { return _size.Width; } set { _size.Width = value; } }
		public virtual int Height { get { return _size.Height; } set { _size.Height = value; } }

		BaseComponent _owner;
		public BaseComponent Owner
		{
			get { return _owner; }
		}

		bool _visible = true;
		public bool Visible 
		{
			get { return _visible; }
			set { _visible = value; }
		}
		
		public SF_BasePart(BaseComponent owner)
		{
		    _owner = owner;
		    _location = new Point (0,0);
		    _size = new Size(0,0);
		}

		/// <summary>
		/// Coordinates are in the same space as Left and Top. The right and bottom edges are
		/// excluded.
		/// </summary>
		public virtual bool Contains(int x, int y)
		{
			Rectangle rect = new Rectangle(_location, _size);
			return rect.Contains(x, y);
		}

		protected virtual void OnPaint(Graphics g)
		{

		}

		public void Paint(Graphics g)
		{
			// Draws at the part's own position.
			Paint(g, Left , Top);
		}

		public void Paint(Graphics g, int x, int y)
		{
			if (Visible == false)
			{
				return;
			}
			// Translation and clip are undone in reverse order after OnPaint. Replacing the clip
			// with the saved region keeps the caller's clip from staying narrowed.
			g.TranslateTransform(x , y);
			Region r = g.Clip;
			g.SetClip(new Rectangle(0, 0, Width, Height), CombineMode.Intersect);
			this.OnPaint(g);
			g.SetClip(r, CombineMode.Replace);
			g.TranslateTransform(-x , -y);
		}

		#region IMouseCallbackHandler Members

		public virtual void OnMouseDown(object sender, MouseEventArgs e)
		{}

		public virtual void OnMouseUp(object sender, MouseEventArgs e)
		{}

		public virtual void OnMouseMove(object sender, MouseEventArgs e)
		{}

		public virtual void OnMouseClick(object sender)
		{}

		public virtual void OnMouseDoubleClick(object sender)
		{}

		#endregion
	}
}
