// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ItemCheckEventHandler, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}
