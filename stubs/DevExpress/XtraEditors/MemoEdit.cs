// Stand-in for DevExpress DevExpress.XtraEditors.MemoEdit, written from this project's callers.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        protected override Control CreateInnerControl()
        {
            TextBox box = new TextBox();
            box.Multiline = true;
            box.AcceptsReturn = true;
            // Scroll bars are fixed here, while DevExpress takes them from Properties.ScrollBars.
            box.ScrollBars = ScrollBars.Vertical;
            return box;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }
    }
}
