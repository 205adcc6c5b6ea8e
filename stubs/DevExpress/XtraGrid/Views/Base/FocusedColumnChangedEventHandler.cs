// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Handles the view's FocusedColumnChanged event; sender is the view.</summary>
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
}
