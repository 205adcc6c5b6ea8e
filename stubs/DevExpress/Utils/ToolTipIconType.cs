// Stand-in for DevExpress DevExpress.Utils.ToolTipIconType, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>Icon shown in a tooltip.</summary>
    public enum ToolTipIconType
    {
        None,
        Information,
        Question,
        Hand
    }
}
