// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ChangingEventHandler, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
