// Stand-in for DevExpress DevExpress.XtraBars.ItemClickEventHandler, written from this project's callers.
namespace DevExpress.XtraBars
{
    /// <summary>Handles a click on a bar item; sender is the item.</summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
