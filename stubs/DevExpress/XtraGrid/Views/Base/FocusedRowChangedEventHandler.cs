// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Handles the view's FocusedRowChanged event; sender is the view.</summary>
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
