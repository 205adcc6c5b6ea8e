// Stand-in for DevExpress DevExpress.XtraGrid.GridControlNavigator, written from this project's callers.
namespace DevExpress.XtraGrid
{
    /// <summary>The record navigator of a grid control; it is not shown, its settings are held.</summary>
    public class GridControlNavigator
    {
        public string Name { get; set; }
        public bool ShowToolTips { get; set; }
    }
}
