// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The items of an image combo box editor.</summary>
    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        internal override object Own(object item)
        {
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            if (imageItem != null)
                imageItem.owner = this;
            return item;
        }

        public new ImageComboBoxItem this[int index]
        {
            get { return (ImageComboBoxItem)base[index]; }
            set { base[index] = value; }
        }

        /// <summary>The item holding <paramref name="value"/>, or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            int index = IndexOfValue(value);
            return index < 0 ? null : this[index];
        }

        internal int IndexOfValue(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                object v = this[i].Value;
                if (Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString()))
                    return i;
            }
            return -1;
        }
    }
}
