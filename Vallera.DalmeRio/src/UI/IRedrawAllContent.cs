/*
 * Single-method contract for any object that can redraw all of its content.
 */
namespace Vallera.DalmeRio.UI
{
    public interface IRedrawAllContent
    {
        void RedrawAllContent();
    }
}
