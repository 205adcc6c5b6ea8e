// Stand-in for DevExpress DevExpress.XtraEditors.PictureEdit, written from this project's callers.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Picture editor: a PictureBox; the edit value is the Image.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox picture = new PictureBox();

        public PictureEdit()
        {
            SetInner(picture);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        public new RepositoryItemPictureEdit Properties
        {
            get { return (RepositoryItemPictureEdit)base.Properties; }
        }

        public Image Image
        {
            // A byte array edit value gives null here, whereas DevExpress PictureEdit shows image
            // bytes as a picture.
            get { return EditValue as Image; }
            set { EditValue = value; }
        }

        protected override void UpdateDisplay()
        {
            picture.Image = EditValue as Image;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Properties != null)
                picture.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
        }
    }
}
