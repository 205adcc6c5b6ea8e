// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Whether multi-selection selects whole rows or cells.</summary>
    public enum GridMultiSelectMode
    {
        RowSelect, CellSelect
    }
}
