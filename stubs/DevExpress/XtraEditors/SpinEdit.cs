// Stand-in for DevExpress DevExpress.XtraEditors.SpinEdit, written from this project's callers.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Numeric spin editor: a NumericUpDown; the edit value is a decimal kept within MinValue..MaxValue when they differ.</summary>
    public class SpinEdit : ButtonEdit
    {
        private bool textEdited;

        public SpinEdit()
        {
            Spin.ValueChanged += OnSpinValueChanged;
            SetEditValue(0m);
        }

        protected override Control CreateInnerControl()
        {
            NumericUpDown spin = new NumericUpDown();
            spin.Minimum = decimal.MinValue;
            spin.Maximum = decimal.MaxValue;
            return spin;
        }

        private NumericUpDown Spin
        {
            get { return (NumericUpDown)Inner; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        /// <summary>The value, taking over typed text the spin box has not committed yet.</summary>
        public override object EditValue
        {
            get
            {
                CommitText();
                return base.EditValue;
            }
            set { base.EditValue = value; }
        }

        public decimal Value
        {
            get { return ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Every button is hidden here, so the up and down arrows come only from the NumericUpDown
        /// itself, whereas DevExpress shows the spin arrows as the editor's own button.
        /// </summary>
        protected override bool ShowsButton(EditorButton button)
        {
            return false;
        }

        private static decimal ToDecimal(object value)
        {
            if (value == null || value is DBNull)
                return 0m;
            try
            {
                return Convert.ToDecimal(value);
            }
            catch (FormatException)
            {
                return 0m;
            }
            catch (InvalidCastException)
            {
                return 0m;
            }
            catch (OverflowException)
            {
                return 0m;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Inner == null || Properties == null)
                return;
            bool old = updating;
            updating = true;
            try
            {
                Spin.ReadOnly = TextReadOnly;
                Spin.TextAlign = Properties.Appearance.GetHorizontalAlignment(HorizontalAlignment.Left);
                Spin.Increment = Math.Max(0m, Properties.Increment);
                Spin.DecimalPlaces = Properties.DecimalPlacesOf(Spin.Value);
            }
            finally
            {
                updating = old;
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
                decimal value = ToDecimal(base.EditValue);
                Spin.DecimalPlaces = Properties.DecimalPlacesOf(value);
                Spin.Value = value;
            }
            finally
            {
                updating = old;
            }
        }

        /// <summary>Typed text is taken over when the spin box commits it (ValueChanged) or EditValue is read.</summary>
        protected override void OnInnerTextEdited()
        {
            textEdited = true;
        }

        /// <summary>Commits typed text that differs from the spin box value, as the spin box does on leaving.</summary>
        private void CommitText()
        {
            if (!textEdited || updating || Inner == null)
                return;
            textEdited = false;
            decimal value;
            if (decimal.TryParse(Spin.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) && value != Spin.Value)
                Spin.Value = value;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                CommitText();
            base.OnKeyDown(e);
        }

        private void OnSpinValueChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            decimal value = Properties.Fit(Spin.Value);
            updating = true;
            Spin.DecimalPlaces = Properties.DecimalPlacesOf(value);
            if (value != Spin.Value)
                Spin.Value = value;
            updating = false;
            SetEditValueFromInner(value);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }
    }
}
