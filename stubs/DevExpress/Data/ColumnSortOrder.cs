// Stand-in for DevExpress DevExpress.Data.ColumnSortOrder, written from this project's callers.
namespace DevExpress.Data
{
    /// <summary>Sort order of a column.</summary>
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
