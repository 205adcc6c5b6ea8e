// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>When editor buttons are shown in cells (held only).</summary>
    public enum ShowButtonModeEnum
    {
        Default, ShowForFocusedCell
    }
}
