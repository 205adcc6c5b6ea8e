// Stand-in for DevExpress DevExpress.XtraEditors.Controls.StringId, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Identifies a built-in text of the editors, looked up through Localizer.Active.</summary>
    public enum StringId
    {
        None
    }
}
