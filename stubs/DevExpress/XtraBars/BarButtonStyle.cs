// Stand-in for DevExpress DevExpress.XtraBars.BarButtonStyle, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Default pushes; Check toggles Down on each click.</summary>
    public enum BarButtonStyle
    {
        Default, Check
    }
}
