/*
 * Holds a line's two endpoints, in integer and floating-point form, as a memento snapshot built on
 * BaseComponentMemento.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Component
{
	public class SF_LineMemento:BaseComponentMemento
	{
		public Point[] Points=new Point[2];
		public PointF[] VectorPoints=new PointF[2];
	}
}
