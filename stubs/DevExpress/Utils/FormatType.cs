// Stand-in for DevExpress DevExpress.Utils.FormatType, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>How a value is formatted for display.</summary>
    public enum FormatType
    {
        None
    }
}
