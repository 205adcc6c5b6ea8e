using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Design
{
    public interface IDragger: IDesignAction
    {
        Point Location { get; set;}
        Size Size { get; set;}
        IDesignSurface Document { get; set;}

        /// <summary>
        /// Brings Location and Size back into line with the object being dragged.
        /// </summary>
        void Adjust();
        /// <summary>
        /// Check this point is contain in this component
        /// </summary>
        bool Contains(Point point);
    }
}
