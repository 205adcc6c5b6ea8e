/*
 * Snapshot of a component's location, size, name and four scale factors, all defaulting to 1.
 */
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	public class BaseComponentMemento
	{
		public Point	Location = new Point(0, 0);
		public Size		Size = new Size(0, 0);
		public string	Name = "";
		public float	VectorX = 1;
		public float	VectorY = 1;
		public float	VectorHeight = 1;
		public float	VectorWidth = 1;
	}
}
