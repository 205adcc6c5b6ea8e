// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Handles the view's ValidateRow event; sender is the view.</summary>
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
}
