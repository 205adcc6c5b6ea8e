// Stand-in for DevExpress DevExpress.XtraEditors.Controls.SearchMode, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>How a lookup editor searches while typing.</summary>
    public enum SearchMode
    {
        AutoComplete,
        OnlyInPopup
    }
}
