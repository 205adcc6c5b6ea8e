/*
 * Window contract with three calls: show the window, close it, and redraw it.
 */
namespace Vallera.DalmeRio.UI
{
    public interface IWorkbenchWindow
    {
        void ShowWindow();
        void CloseWindow();
        void RedrawWindow();
    }
}
