// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ComboBoxItemCollection, written from this project's callers.
using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The items of a combo box editor.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        /// <summary>Raised when items are added or removed.</summary>
        internal event EventHandler Changed;

        public void AddRange(object[] items)
        {
            foreach (object item in items)
                Items.Add(Own(item));
            OnChanged();
        }

        public void AddRange(ICollection items)
        {
            foreach (object item in items)
                Items.Add(Own(item));
            OnChanged();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, Own(item));
            OnChanged();
        }

        protected override void SetItem(int index, object item)
        {
            base.SetItem(index, Own(item));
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

        /// <summary>Links an item to this collection so that its changes are reported.</summary>
        internal virtual object Own(object item)
        {
            return item;
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
