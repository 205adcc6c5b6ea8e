// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ImageComboBoxItem, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of an image combo box: text shown, value stored, picture index.</summary>
    public class ImageComboBoxItem
    {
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

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description ?? (Value == null ? "" : Value.ToString());
        }
    }
}
