// Stand-in for DevExpress DevExpress.XtraBars.Docking.VisibilityChangedEventHandler, written from this project's callers.
namespace DevExpress.XtraBars.Docking
{
    /// <summary>Handles a change of a dock panel's Visibility; sender is the panel.</summary>
    public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);
}
