// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Handles the view's GridMenu event; sender is the view.</summary>
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
}
