/*
 * Holds an integer ID and a rectangle, exposing the rectangle's X and Y as Left and Topo and
 * testing whether a point lies inside it.
 */
using System;
using System.Drawing;

namespace Vallera.DalmeRio.Design
{
	public class DesignPatternObject
	{
		public int ID = 0;
		public int Left
		{
			get{return Bound.X;}
		}
		public int Topo
		{
			get{return Bound.Y;}
		}
		public Rectangle Bound = new Rectangle(0, 0, 0, 0);

		public DesignPatternObject()
		{}
		public DesignPatternObject(int id, Rectangle bound)
		{
			ID = id;
			Bound = bound;
		}
		public bool PointInRectangle(int x, int y)
		{
			return Bound.Contains(x, y);
		}
	}
}
