// Stand-in for DevExpress DevExpress.XtraTab.TabHeaderLocation, written from this project's callers.
namespace DevExpress.XtraTab
{
    /// <summary>Side of a tab control where the tab headers are.</summary>
    public enum TabHeaderLocation
    {
        Top,
        Bottom
    }
}
