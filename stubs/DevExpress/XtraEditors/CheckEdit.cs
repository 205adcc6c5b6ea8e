// Stand-in for DevExpress DevExpress.XtraEditors.CheckEdit, written from this project's callers.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Check editor: a CheckBox (a RadioButton for the Radio style) captioned Properties.Caption;
    /// the edit value is a bool. Check editors of one parent with the same RadioGroupIndex act as radio buttons.
    /// </summary>
    public class CheckEdit : BaseEdit
    {
        private ButtonBase box;

        public CheckEdit()
        {
            OnPropertiesChanged();
            SetEditValue(false);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public bool Checked
        {
            get { return RepositoryItemCheckEdit.IsChecked(EditValue); }
            set { EditValue = value; }
        }

        public event EventHandler CheckedChanged;

        /// <summary>The caption (Properties.Caption).</summary>
        public override string Text
        {
            get { return Properties == null ? "" : Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected override void OnPropertiesChanged()
        {
            if (Properties == null)
                return;
            // Only the Radio style changes the inner control. UserDefined gets a plain CheckBox in
            // this stub, while DevExpress draws that style from the repository item's checked and
            // unchecked pictures.
            bool radio = Properties.CheckStyle == CheckStyles.Radio;
            if (box == null || (box is RadioButton) != radio)
            {
                if (radio)
                    box = new RadioButton { AutoCheck = false };
                else
                    box = new CheckBox { AutoCheck = false };
                box.Click += OnBoxClick;
                SetInner(box);
                UpdateDisplay();
            }
            base.OnPropertiesChanged();
            if (box.Text != Properties.Caption)
            {
                box.Text = Properties.Caption;
                OnTextChanged(EventArgs.Empty);
            }
            box.TextAlign = Properties.Appearance.GetContentAlignment(box.TextAlign);
        }

        protected override void UpdateDisplay()
        {
            CheckBox check = box as CheckBox;
            if (check != null)
                check.Checked = Checked;
            RadioButton radio = box as RadioButton;
            if (radio != null)
                radio.Checked = Checked;
        }

        private void OnBoxClick(object sender, EventArgs e)
        {
            if (Properties.ReadOnly)
                return;
            bool radioLike = Properties.CheckStyle == CheckStyles.Radio || Properties.RadioGroupIndex >= 0;
            if (radioLike && Checked)
                return;
            Checked = !Checked;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (Checked)
                UncheckGroup();
            if (CheckedChanged != null)
                CheckedChanged(this, EventArgs.Empty);
        }

        private void UncheckGroup()
        {
            int group = Properties.RadioGroupIndex;
            if (group < 0 || Parent == null)
                return;
            foreach (Control control in Parent.Controls)
            {
                CheckEdit other = control as CheckEdit;
                if (other != null && other != this && other.Properties.RadioGroupIndex == group && other.Checked)
                    other.Checked = false;
            }
        }
    }
}
