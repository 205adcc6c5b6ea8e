// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ButtonPressedEventHandler, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
