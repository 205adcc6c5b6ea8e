// Stand-in for DevExpress DevExpress.XtraTab.TabPageChangedEventHandler, written from this project's callers.
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}
