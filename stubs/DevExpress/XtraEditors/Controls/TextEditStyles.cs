// Stand-in for DevExpress DevExpress.XtraEditors.Controls.TextEditStyles, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Whether the text box of an editor can be typed in.</summary>
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }
}
