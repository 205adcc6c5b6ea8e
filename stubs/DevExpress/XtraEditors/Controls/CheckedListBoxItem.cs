// Stand-in for DevExpress DevExpress.XtraEditors.Controls.CheckedListBoxItem, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of a checked list box.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }
}
