// Stand-in for DevExpress DevExpress.XtraEditors.ComboBoxEdit, written from this project's callers.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Combo box editor: a ComboBox showing Properties.Items; the edit value is the selected item (or the typed text).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private RepositoryItemComboBox hooked;
        private bool syncing;

        public ComboBoxEdit()
        {
            Combo.SelectedIndexChanged += OnComboSelectedIndexChanged;
            HookComboPopup(Combo);
            OnPropertiesChanged();
        }

        protected override Control CreateInnerControl()
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDown;
            return combo;
        }

        /// <summary>The inner combo box.</summary>
        protected ComboBox Combo
        {
            get { return (ComboBox)Inner; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { Properties.SelectedIndexChanged += value; }
            remove { Properties.SelectedIndexChanged -= value; }
        }

        public event EventHandler SelectedValueChanged
        {
            add { Properties.SelectedValueChanged += value; }
            remove { Properties.SelectedValueChanged -= value; }
        }

        public int SelectedIndex
        {
            get { return Combo.SelectedIndex; }
            set { Combo.SelectedIndex = value >= 0 && value < Combo.Items.Count ? value : -1; }
        }

        public virtual object SelectedItem
        {
            get { return Combo.SelectedIndex >= 0 ? Combo.SelectedItem : EditValue; }
            set { EditValue = value; }
        }

        protected override bool ShowsButton(EditorButton button)
        {
            // Drop-down kinds get no push button here; the native ComboBox arrow always shows
            // instead. So the Combo button's Visible, Enabled and Width settings have no effect,
            // unlike DevExpress, which draws that button from Properties.Buttons.
            return !IsDropDownButton(button);
        }

        protected override void DoShowPopup()
        {
            Combo.DroppedDown = true;
        }

        /// <summary>The edit value an item stands for.</summary>
        protected virtual object ItemToEditValue(object item)
        {
            return item;
        }

        private int FindIndex(object value)
        {
            if (value == null)
                return -1;
            for (int i = 0; i < Combo.Items.Count; i++)
                if (Equals(ItemToEditValue(Combo.Items[i]), value))
                    return i;
            string text = value.ToString();
            for (int i = 0; i < Combo.Items.Count; i++)
            {
                object v = ItemToEditValue(Combo.Items[i]);
                if (v != null && v.ToString() == text)
                    return i;
            }
            return -1;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Inner == null || Properties == null)
                return;
            if (hooked != Properties)
            {
                if (hooked != null)
                    hooked.ItemsChanged -= OnItemsChanged;
                hooked = Properties;
                hooked.ItemsChanged += OnItemsChanged;
                SyncItems();
            }
            bool old = syncing;
            syncing = true;
            try
            {
                // ReadOnly only stops typing here: the user can still pick an item from the list
                // and change EditValue. A read-only DevExpress editor keeps its value.
                ComboBoxStyle style = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                if (Combo.DropDownStyle != style)
                    Combo.DropDownStyle = style;
                if (Combo.Sorted != Properties.Sorted)
                    Combo.Sorted = Properties.Sorted;
            }
            finally
            {
                syncing = old;
            }
            UpdateDisplay();
        }

        private void OnItemsChanged(object sender, EventArgs e)
        {
            SyncItems();
        }

        private void SyncItems()
        {
            syncing = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                foreach (object item in Properties.Items)
                    if (item != null)
                        Combo.Items.Add(item);
                Combo.EndUpdate();
                UpdateDisplay();
            }
            finally
            {
                syncing = false;
            }
        }

        protected override void UpdateDisplay()
        {
            if (Inner == null)
                return;
            bool old = updating;
            updating = true;
            try
            {
                int index = FindIndex(EditValue);
                if (Combo.SelectedIndex != index)
                    Combo.SelectedIndex = index;
                // In the DropDownList style, a value that matches no item leaves the box empty in
                // this stub, while DevExpress still displays the text of any EditValue.
                if (index < 0 && Combo.DropDownStyle != ComboBoxStyle.DropDownList)
                    Combo.Text = Properties.GetDisplayText(EditValue);
            }
            finally
            {
                updating = old;
            }
        }

        private void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            if (syncing)
                return;
            if (!updating)
            {
                if (Combo.SelectedIndex >= 0)
                    SetEditValueFromInner(ItemToEditValue(Combo.SelectedItem));
                else if (Combo.DropDownStyle == ComboBoxStyle.DropDownList)
                    SetEditValueFromInner(null);
            }
            Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void OnInnerTextEdited()
        {
            if (syncing || Combo.DropDownStyle == ComboBoxStyle.DropDownList)
                return;
            if (Combo.SelectedIndex >= 0 && Combo.Text == Combo.GetItemText(Combo.SelectedItem))
                return;
            SetEditValueFromInner(Combo.Text);
        }
    }
}
