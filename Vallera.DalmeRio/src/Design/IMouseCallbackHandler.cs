/*
 * Mouse callbacks: down, move and up carry MouseEventArgs, while click and double click pass only
 * the sender. IDesignEditHandler captures handlers of this type.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.Design
{
    public interface IMouseCallbackHandler
    {
        void OnMouseDown(object sender, MouseEventArgs e);
        void OnMouseMove(object sender, MouseEventArgs e);
        void OnMouseUp(object sender, MouseEventArgs e);
        void OnMouseClick(object sender);
        void OnMouseDoubleClick(object sender);
    }
}
