// Stand-in for DevExpress DevExpress.XtraEditors.Controls.BorderStyles, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Border of a control.</summary>
    public enum BorderStyles
    {
        Default,
        NoBorder
    }
}
