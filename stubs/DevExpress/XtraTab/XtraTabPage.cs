// Stand-in for DevExpress DevExpress.XtraTab.XtraTabPage, written from this project's callers.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>A page of an XtraTabControl.</summary>
    public class XtraTabPage : TabPage
    {
    }
}
