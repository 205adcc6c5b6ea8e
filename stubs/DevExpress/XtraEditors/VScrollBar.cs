// Stand-in for DevExpress DevExpress.XtraEditors.VScrollBar, written from this project's callers.
namespace DevExpress.XtraEditors
{
    /// <summary>Vertical scroll bar.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
    }
}
