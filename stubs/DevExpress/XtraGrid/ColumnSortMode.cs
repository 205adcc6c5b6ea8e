// Stand-in for DevExpress DevExpress.XtraGrid.ColumnSortMode, written from this project's callers.
namespace DevExpress.XtraGrid
{
    /// <summary>How a column sorts: by value, or through the view's CustomColumnSort event.</summary>
    public enum ColumnSortMode
    {
        Default, Value, Custom
    }
}
