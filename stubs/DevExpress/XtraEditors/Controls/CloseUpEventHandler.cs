// Stand-in for DevExpress DevExpress.XtraEditors.Controls.CloseUpEventHandler, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
}
