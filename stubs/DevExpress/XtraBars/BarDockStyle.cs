// Stand-in for DevExpress DevExpress.XtraBars.BarDockStyle, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Bars dock on a side of the form.</summary>
    public enum BarDockStyle
    {
        None, Left, Top, Right, Bottom
    }
}
