// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.RowObjectEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Handles the view's RowObject event; sender is the view.</summary>
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}
