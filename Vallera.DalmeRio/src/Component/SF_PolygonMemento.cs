/*
 * Holds a polygon's points and floating-point vector points, both empty arrays by default.
 */
using System.Drawing;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class SF_PolygonMemento : BaseComponentMemento
	{
		public Point[] Points = new Point[0];
		public PointF[] VectorPoints = new PointF[0];

		public SF_PolygonMemento()
		{
		}
	}
}
