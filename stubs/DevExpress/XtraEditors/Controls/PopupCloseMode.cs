// Stand-in for DevExpress DevExpress.XtraEditors.Controls.PopupCloseMode, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>How a popup was closed.</summary>
    public enum PopupCloseMode
    {
        Normal,
        Cancel
    }
}
