// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ClosedEventHandler, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}
