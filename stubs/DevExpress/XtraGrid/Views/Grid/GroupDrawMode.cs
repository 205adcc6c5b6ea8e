// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GroupDrawMode, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>How group rows are drawn (held only).</summary>
    public enum GroupDrawMode
    {
        Default, Plus
    }
}
