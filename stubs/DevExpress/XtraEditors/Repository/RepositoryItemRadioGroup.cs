// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup, written from this project's callers.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a radio group: its options and number of columns (0 puts all in one row).</summary>
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();
        private int columns;

        public RepositoryItemRadioGroup()
        {
            items.Changed += delegate { OnPropertiesChanged(); };
        }

        public RadioGroupItemCollection Items
        {
            get { return items; }
        }

        public int Columns
        {
            get { return columns; }
            set { columns = value; OnPropertiesChanged(); }
        }

        public override BaseEdit CreateEditor()
        {
            return Attach(new RadioGroup());
        }

        public override string GetDisplayText(object editValue)
        {
            foreach (RadioGroupItem item in items)
                if (Equals(item.Value, editValue))
                    return item.ToString();
            return base.GetDisplayText(editValue);
        }
    }
}
