// Stand-in for DevExpress DevExpress.Data.UnboundColumnType, written from this project's callers.
namespace DevExpress.Data
{
    /// <summary>Value type of a column that no data source field backs.</summary>
    public enum UnboundColumnType
    {
        Bound,
        String,
        Object,
        Boolean
    }
}
