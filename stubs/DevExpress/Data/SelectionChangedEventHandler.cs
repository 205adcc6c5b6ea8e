// Stand-in for DevExpress DevExpress.Data.SelectionChangedEventHandler, written from this project's callers.
namespace DevExpress.Data
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
