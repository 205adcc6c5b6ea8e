// Stand-in for DevExpress DevExpress.Utils.Menu.DXMenuItemCollection, written from this project's callers.
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
    /// <summary>The items of a menu.</summary>
    public class DXMenuItemCollection : List<DXMenuItem>
    {
    }
}
