// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ImageListBoxItem, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of an image list box.</summary>
    public class ImageListBoxItem
    {
        public ImageListBoxItem(object value)
        {
            Value = value;
            ImageIndex = -1;
        }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }
}
