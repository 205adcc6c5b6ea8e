/*
 * The new location is passed by ref, so a handler can adjust or replace the proposed point.
 */
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
    public delegate void LocationChangingEventHandler(object sender, ref Point newLoc);
}
