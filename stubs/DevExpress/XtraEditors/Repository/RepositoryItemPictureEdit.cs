// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit, written from this project's callers.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a picture editor.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override BaseEdit CreateEditor()
        {
            return Attach(new PictureEdit());
        }
    }
}
