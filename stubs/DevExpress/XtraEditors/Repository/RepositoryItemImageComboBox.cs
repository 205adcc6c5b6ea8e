// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox, written from this project's callers.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an image combo box: items with a value, a text and a picture index.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private object smallImages;

        protected override ComboBoxItemCollection CreateItemCollection()
        {
            return new ImageComboBoxItemCollection();
        }

        public new ImageComboBoxItemCollection Items
        {
            get { return (ImageComboBoxItemCollection)base.Items; }
        }

        /// <summary>An ImageList or ImageCollection whose pictures the items show.</summary>
        public object SmallImages
        {
            get { return smallImages; }
            set { smallImages = value; OnPropertiesChanged(); }
        }

        /// <summary>Pictures for large items; held only.</summary>
        public object LargeImages { get; set; }

        public override BaseEdit CreateEditor()
        {
            return Attach(new ImageComboBoxEdit());
        }

        public override string GetDisplayText(object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            return item != null ? item.ToString() : base.GetDisplayText(editValue);
        }
    }
}
