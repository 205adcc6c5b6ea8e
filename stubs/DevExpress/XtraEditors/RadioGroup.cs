// Stand-in for DevExpress DevExpress.XtraEditors.RadioGroup, written from this project's callers.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Group of radio buttons, one per item of Properties.Items; the edit value is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly Panel panel = new Panel();
        private int selectedIndex = -1;

        public RadioGroup()
        {
            panel.Resize += delegate { LayoutButtons(); };
            SetInner(panel);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < 0 || value >= Properties.Items.Count)
                    value = -1;
                object newValue = value < 0 ? null : Properties.Items[value].Value;
                if (!Equals(newValue, EditValue))
                {
                    if (SetEditValue(newValue))
                        SetSelectedIndex(value);
                }
                else
                    SetSelectedIndex(value);
            }
        }

        private int IndexOfValue(object value)
        {
            if (selectedIndex >= 0 && selectedIndex < Properties.Items.Count && Equals(Properties.Items[selectedIndex].Value, value))
                return selectedIndex;
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i].Value, value))
                    return i;
            return -1;
        }

        private void SetSelectedIndex(int index)
        {
            if (selectedIndex == index)
                return;
            selectedIndex = index;
            UpdateDisplay();
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SetSelectedIndex(IndexOfValue(EditValue));
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Properties == null)
                return;
            panel.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            // Only the back color of Properties.Appearance reaches the buttons here, while
            // DevExpress also applies the appearance's font and fore color.
            if (!Properties.Appearance.BackColor.IsEmpty)
                panel.BackColor = Properties.Appearance.BackColor;
            panel.SuspendLayout();
            while (panel.Controls.Count > Properties.Items.Count)
                panel.Controls[panel.Controls.Count - 1].Dispose();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (i >= panel.Controls.Count)
                {
                    RadioButton button = new RadioButton();
                    button.AutoCheck = false;
                    int index = i;
                    button.Click += delegate
                    {
                        if (!Properties.ReadOnly)
                            SelectedIndex = index;
                    };
                    panel.Controls.Add(button);
                }
                panel.Controls[i].Text = Properties.Items[i].Description;
            }
            panel.ResumeLayout();
            LayoutButtons();
            UpdateDisplay();
        }

        private void LayoutButtons()
        {
            int count = panel.Controls.Count;
            if (count == 0)
                return;
            int columns = Properties.Columns > 0 ? Math.Min(Properties.Columns, count) : count;
            int rows = (count + columns - 1) / columns;
            int w = panel.ClientSize.Width / columns;
            int h = panel.ClientSize.Height / rows;
            for (int i = 0; i < count; i++)
                panel.Controls[i].SetBounds((i % columns) * w + 2, (i / columns) * h, Math.Max(1, w - 4), Math.Max(1, h));
        }

        protected override void UpdateDisplay()
        {
            for (int i = 0; i < panel.Controls.Count; i++)
                ((RadioButton)panel.Controls[i]).Checked = i == selectedIndex;
        }
    }
}
