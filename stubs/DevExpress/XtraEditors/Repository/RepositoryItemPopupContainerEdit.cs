// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit, written from this project's callers.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor whose dropdown shows a container control.</summary>
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get; set; }

        /// <summary>Whether the popup has a close button; held only.</summary>
        public bool ShowPopupCloseButton { get; set; }

        public override BaseEdit CreateEditor()
        {
            return Attach(new PopupContainerEdit());
        }
    }
}
