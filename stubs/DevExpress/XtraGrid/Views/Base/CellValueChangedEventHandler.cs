// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Handles the view's CellValueChanged event; sender is the view.</summary>
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
