// Stand-in for DevExpress DevExpress.XtraBars.BarManagerProperties, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Bar look settings of a BarAndDockingController (held only).</summary>
    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; }
    }
}
