// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.NewItemRowPosition, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Bottom shows a row for entering new records below the last row.</summary>
    public enum NewItemRowPosition
    {
        None, Bottom
    }
}
