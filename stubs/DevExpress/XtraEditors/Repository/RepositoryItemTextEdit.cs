// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemTextEdit, written from this project's callers.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a text editor.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();

        public MaskProperties Mask
        {
            get { return mask; }
        }

        /// <summary>Whether Enter posts the value in a grid; held only.</summary>
        public bool ValidateOnEnterKey { get; set; }

        public override BaseEdit CreateEditor()
        {
            return Attach(new TextEdit());
        }
    }
}
