// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Handles the view's CustomColumnSort event; sender is the view.</summary>
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
}
