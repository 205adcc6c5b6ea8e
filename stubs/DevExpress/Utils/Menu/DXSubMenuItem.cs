// Stand-in for DevExpress DevExpress.Utils.Menu.DXSubMenuItem, written from this project's callers.
namespace DevExpress.Utils.Menu
{
    /// <summary>A menu item holding further items; a control's context menu is one.</summary>
    public class DXSubMenuItem : DXMenuItem
    {
        private readonly DXMenuItemCollection items = new DXMenuItemCollection();

        public DXSubMenuItem()
        {
        }

        public DXSubMenuItem(string caption) : base(caption)
        {
        }

        public DXMenuItemCollection Items
        {
            get { return items; }
        }
    }
}
