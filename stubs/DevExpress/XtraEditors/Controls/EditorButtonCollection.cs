// Stand-in for DevExpress DevExpress.XtraEditors.Controls.EditorButtonCollection, written from this project's callers.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The buttons of a button editor.</summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        /// <summary>Raised when buttons are added or removed.</summary>
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
                Items.Add(Own(button));
            OnChanged();
        }

        private EditorButton Own(EditorButton button)
        {
            button.collection = this;
            return button;
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, Own(item));
            OnChanged();
        }

        protected override void SetItem(int index, EditorButton item)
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

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
