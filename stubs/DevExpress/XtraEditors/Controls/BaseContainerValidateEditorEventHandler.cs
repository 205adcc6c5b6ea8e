// Stand-in for DevExpress DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
