// Stand-in for DevExpress DevExpress.XtraBars.BarCanDockStyle, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Sides a bar may dock to (held only).</summary>
    public enum BarCanDockStyle
    {
        Top, Bottom
    }
}
