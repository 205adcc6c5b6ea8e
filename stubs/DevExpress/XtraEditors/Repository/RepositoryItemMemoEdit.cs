// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit, written from this project's callers.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a multi-line text editor.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override BaseEdit CreateEditor()
        {
            return Attach(new MemoEdit());
        }
    }
}
