// Stand-in for DevExpress DevExpress.XtraEditors.PopupContainerControl, written from this project's callers.
namespace DevExpress.XtraEditors
{
    /// <summary>Container shown as the dropdown of a popup container editor; hidden otherwise.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl()
        {
            Visible = false;
        }
    }
}
