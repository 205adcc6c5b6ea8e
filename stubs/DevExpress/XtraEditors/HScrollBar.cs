// Stand-in for DevExpress DevExpress.XtraEditors.HScrollBar, written from this project's callers.
namespace DevExpress.XtraEditors
{
    /// <summary>Horizontal scroll bar.</summary>
    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
    }
}
