// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridMenuType, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>The grid part a context menu was asked for.</summary>
    public enum GridMenuType
    {
        Column, Row
    }
}
