// Stand-in for DevExpress DevExpress.XtraBars.Docking.DockVisibility, written from this project's callers.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>Shown docked, hidden, or folded into a tab of an auto-hide strip.</summary>
    public enum DockVisibility
    {
        Visible, Hidden, AutoHide
    }
}
