// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemComboBox, written from this project's callers.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a combo box editor: its items and selection events.</summary>
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection items;
        private bool sorted;

        public RepositoryItemComboBox()
        {
            items = CreateItemCollection();
            items.Changed += delegate { if (ItemsChanged != null) ItemsChanged(this, EventArgs.Empty); };
        }

        protected virtual ComboBoxItemCollection CreateItemCollection()
        {
            return new ComboBoxItemCollection();
        }

        public ComboBoxItemCollection Items
        {
            get { return items; }
        }

        public bool Sorted
        {
            get { return sorted; }
            set { sorted = value; OnPropertiesChanged(); }
        }

        /// <summary>Whether typed text completes to an item; held only.</summary>
        public bool AutoComplete { get; set; }

        public event EventHandler SelectedIndexChanged;

        public event EventHandler SelectedValueChanged;

        /// <summary>Raised when items are added or removed.</summary>
        internal event EventHandler ItemsChanged;

        public override BaseEdit CreateEditor()
        {
            return Attach(new ComboBoxEdit());
        }

        internal void RaiseSelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(sender, e);
            if (SelectedValueChanged != null)
                SelectedValueChanged(sender, e);
        }
    }
}
