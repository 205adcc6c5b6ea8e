// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Handles the view's CustomRowCellEdit event; sender is the view.</summary>
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
}
