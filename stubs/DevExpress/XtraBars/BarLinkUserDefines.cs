// Stand-in for DevExpress DevExpress.XtraBars.BarLinkUserDefines, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Link settings given by the user.</summary>
    public enum BarLinkUserDefines
    {
        None, Width
    }
}
