// Stand-in for DevExpress DevExpress.XtraGrid.ViewFocusEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid
{
    /// <summary>Handles a change of the grid's focused view.</summary>
    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);
}
