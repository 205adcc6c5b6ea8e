// Stand-in for DevExpress DevExpress.Utils.EditorShowMode, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>When a cell editor is opened.</summary>
    public enum EditorShowMode
    {
        Default,
        Click,
        MouseDownFocused
    }
}
