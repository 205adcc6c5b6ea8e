// Stand-in for DevExpress DevExpress.XtraEditors.Controls.RadioGroupItem, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An option of a radio group: value stored and text shown.</summary>
    public class RadioGroupItem
    {
        private object value;
        private string description;
        internal RadioGroupItemCollection owner;

        public RadioGroupItem()
        {
        }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; Changed(); }
        }

        public string Description
        {
            get { return description; }
            set { description = value; Changed(); }
        }

        private void Changed()
        {
            if (owner != null)
                owner.OnChanged();
        }

        public override string ToString()
        {
            return Description ?? "";
        }
    }
}
