// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>How the focus is framed (held only).</summary>
    public enum DrawFocusRectStyle
    {
        CellFocus, RowFocus
    }
}
