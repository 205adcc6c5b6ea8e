// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Handles the view's InitNewRow event; sender is the view.</summary>
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
}
