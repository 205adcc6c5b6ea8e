// Stand-in for DevExpress DevExpress.XtraEditors.Controls.CheckStyles, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Look of a check editor's box.</summary>
    public enum CheckStyles
    {
        Standard,
        Radio,
        UserDefined
    }
}
