// Stand-in for DevExpress DevExpress.XtraBars.Docking.DockingStyle, written from this project's callers.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>Where a dock panel sits: floating, on a side of the form, or filling its container.</summary>
    public enum DockingStyle
    {
        Float, Top, Bottom, Left, Right, Fill
    }
}
