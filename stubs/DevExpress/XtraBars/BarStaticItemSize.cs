// Stand-in for DevExpress DevExpress.XtraBars.BarStaticItemSize, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>How a static item is sized; Spring fills the free width.</summary>
    public enum BarStaticItemSize
    {
        None, Spring
    }
}
