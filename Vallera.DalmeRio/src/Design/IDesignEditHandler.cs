/*
 * An edit handler attached to a design surface through a settable property. It receives that
 * surface's mouse down, move and up events and holds a settable cursor. An IMouseCallbackHandler
 * can be captured through it and later released.
 */
using System.Windows.Forms;

namespace Vallera.DalmeRio.Design
{
    public interface IDesignEditHandler
    {
        IDesignSurface DesignSurface
        {
            get; set;
        }


        /// <summary>
        /// 游標
        /// </summary>
        Cursor Cursor
        {
            get; set;
        }

        void MouseDown(IDesignSurface doc, MouseEventArgs e);
        void MouseUp(IDesignSurface doc, MouseEventArgs e);
        void MouseMove(IDesignSurface doc, MouseEventArgs e);
        void SetCapture(IMouseCallbackHandler handle);
        void ReleaseCapture(IMouseCallbackHandler handle);
    }
}
