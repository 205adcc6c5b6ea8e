// Stand-in for DevExpress DevExpress.XtraTabbedMdi.MdiTabPageEventHandler, written from this project's callers.
namespace DevExpress.XtraTabbedMdi
{
    public delegate void MdiTabPageEventHandler(object sender, MdiTabPageEventArgs e);
}
