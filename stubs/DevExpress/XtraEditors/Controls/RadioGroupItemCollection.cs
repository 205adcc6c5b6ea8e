// Stand-in for DevExpress DevExpress.XtraEditors.Controls.RadioGroupItemCollection, written from this project's callers.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The options of a radio group.</summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        /// <summary>Raised when options are added or removed.</summary>
        internal event EventHandler Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
            {
                item.owner = this;
                Items.Add(item);
            }
            OnChanged();
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            item.owner = this;
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, RadioGroupItem item)
        {
            item.owner = this;
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
