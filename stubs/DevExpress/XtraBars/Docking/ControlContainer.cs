// Stand-in for DevExpress DevExpress.XtraBars.Docking.ControlContainer, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>The client area of a dock panel; the panel docks it to fill the space under its caption.</summary>
    public class ControlContainer : Panel
    {
    }
}
