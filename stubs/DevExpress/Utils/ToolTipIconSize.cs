// Stand-in for DevExpress DevExpress.Utils.ToolTipIconSize, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>Size of a tooltip icon.</summary>
    public enum ToolTipIconSize
    {
        Small,
        Large
    }
}
