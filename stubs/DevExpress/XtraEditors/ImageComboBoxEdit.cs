// Stand-in for DevExpress DevExpress.XtraEditors.ImageComboBoxEdit, written from this project's callers.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Combo box of items with a picture; the edit value is the selected item's Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
        {
            Combo.DrawItem += OnDrawItem;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }

        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        public override object SelectedItem
        {
            get { return Combo.SelectedItem; }
            set
            {
                ImageComboBoxItem item = value as ImageComboBoxItem;
                EditValue = item != null ? item.Value : value;
            }
        }

        protected override object ItemToEditValue(object item)
        {
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Inner != null && Properties != null)
            {
                DrawMode mode = Properties.SmallImages != null ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
                if (Combo.DrawMode != mode)
                    Combo.DrawMode = mode;
            }
        }

        private Image GetImage(int index)
        {
            ImageList list = Properties.SmallImages as ImageList;
            if (list != null)
                return index >= 0 && index < list.Images.Count ? list.Images[index] : null;
            ImageCollection collection = Properties.SmallImages as ImageCollection;
            if (collection != null)
                return index >= 0 && index < collection.Images.Count ? collection.Images[index] : null;
            return null;
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Combo.Items.Count)
                return;
            object item = Combo.Items[e.Index];
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            Rectangle r = e.Bounds;
            Image image = imageItem != null ? GetImage(imageItem.ImageIndex) : null;
            if (image != null)
            {
                int h = r.Height - 2;
                int w = image.Height > 0 ? image.Width * h / image.Height : h;
                e.Graphics.DrawImage(image, new Rectangle(r.X + 1, r.Y + 1, w, h));
                r = new Rectangle(r.X + w + 4, r.Y, r.Width - w - 4, r.Height);
            }
            TextRenderer.DrawText(e.Graphics, Combo.GetItemText(item), e.Font, r, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
    }
}
