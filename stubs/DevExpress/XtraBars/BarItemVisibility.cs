// Stand-in for DevExpress DevExpress.XtraBars.BarItemVisibility, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Whether an item's links are shown.</summary>
    public enum BarItemVisibility
    {
        Always, Never
    }
}
