// Stand-in for DevExpress DevExpress.XtraEditors.SplitterControl, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>Splitter that resizes the docked control before it.</summary>
    public class SplitterControl : Splitter
    {
    }
}
