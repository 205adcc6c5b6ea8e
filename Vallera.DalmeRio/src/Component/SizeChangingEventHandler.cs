/*
 * The new size is passed by ref, so a handler can adjust or replace the proposed size.
 */
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
    public delegate void SizeChangingEventHandler(object sender, ref Size newSize);
}
