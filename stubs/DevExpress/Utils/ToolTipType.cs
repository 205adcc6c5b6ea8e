// Stand-in for DevExpress DevExpress.Utils.ToolTipType, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>Kind of tooltip a controller shows.</summary>
    public enum ToolTipType
    {
        Default,
        SuperTip
    }
}
