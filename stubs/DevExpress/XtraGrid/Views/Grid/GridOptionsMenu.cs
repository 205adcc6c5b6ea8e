// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridOptionsMenu, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Which context menus the grid offers; EnableColumnMenu gives the column header menu.</summary>
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }
}
