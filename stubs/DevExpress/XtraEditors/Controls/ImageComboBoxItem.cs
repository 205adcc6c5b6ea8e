// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ImageComboBoxItem, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of an image combo box: text shown, value stored, picture index.</summary>
    public class ImageComboBoxItem
    {
        private string description;
        private object value;
        internal ImageComboBoxItemCollection owner;

        public ImageComboBoxItem()
        {
            ImageIndex = -1;
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description
        {
            get { return description; }
            set { description = value; Changed(); }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; Changed(); }
        }

        public int ImageIndex { get; set; }

        private void Changed()
        {
            if (owner != null)
                owner.OnChanged();
        }

        public override string ToString()
        {
            return Description ?? (Value == null ? "" : Value.ToString());
        }
    }
}
