// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs, written from this project's callers.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A context menu the grid is about to show; a handler may change or empty its items.</summary>
    public class GridMenuEventArgs : EventArgs
    {
        private GridMenuType _menuType;
        private DXSubMenuItem _menu;

        public GridMenuEventArgs(GridMenuType menuType, DXSubMenuItem menu)
        {
            _menuType = menuType;
            _menu = menu;
        }

        public GridMenuType MenuType
        {
            get { return _menuType; }
        }

        public DXSubMenuItem Menu
        {
            get { return _menu; }
        }
    }
}
