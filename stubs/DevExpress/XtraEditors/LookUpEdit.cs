// Stand-in for DevExpress DevExpress.XtraEditors.LookUpEdit, written from this project's callers.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Lookup editor: a ComboBox listing the rows of Properties.DataSource (by DisplayMember, with
    /// the Columns in the dropdown); the edit value is the chosen row's ValueMember field.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        private RepositoryItemLookUpEdit hooked;
        private IList rows;
        private bool syncing;

        public LookUpEdit()
        {
            Combo.SelectedIndexChanged += OnComboSelectedIndexChanged;
            Combo.DrawItem += OnDrawItem;
            HookComboPopup(Combo);
            OnPropertiesChanged();
        }

        /// <summary>
        /// The popup here is a plain WinForms ComboBox dropdown list, not the separate popup window
        /// with a column grid that DevExpress opens.
        /// </summary>
        protected override Control CreateInnerControl()
        {
            return new ComboBox();
        }

        private ComboBox Combo
        {
            get { return (ComboBox)Inner; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        protected override bool ShowsButton(EditorButton button)
        {
            return !IsDropDownButton(button);
        }

        protected override void DoShowPopup()
        {
            Combo.DroppedDown = true;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Inner == null || Properties == null)
                return;
            if (hooked != Properties)
            {
                if (hooked != null)
                    hooked.RowsChanged -= OnRowsChanged;
                hooked = Properties;
                hooked.RowsChanged += OnRowsChanged;
                SyncRows();
            }
            bool old = syncing;
            syncing = true;
            try
            {
                ComboBoxStyle style = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                if (Combo.DropDownStyle != style)
                    Combo.DropDownStyle = style;
                Combo.MaxDropDownItems = Math.Max(1, Math.Min(100, Properties.DropDownRows));
                Combo.DropDownWidth = Math.Max(Width, Properties.PopupWidth);
                DrawMode mode = Properties.Columns.Count > 0 ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
                if (Combo.DrawMode != mode)
                    Combo.DrawMode = mode;
            }
            finally
            {
                syncing = old;
            }
            UpdateDisplay();
        }

        private void OnRowsChanged(object sender, EventArgs e)
        {
            SyncRows();
        }

        private void SyncRows()
        {
            syncing = true;
            try
            {
                rows = Properties.GetRows();
                Combo.BeginUpdate();
                Combo.Items.Clear();
                if (rows != null)
                    foreach (object row in rows)
                        Combo.Items.Add(FieldText(row, Properties.DisplayMember));
                Combo.EndUpdate();
                UpdateDisplay();
            }
            finally
            {
                syncing = false;
            }
        }

        private static string FieldText(object row, string field)
        {
            object value = RepositoryItemLookUpEdit.GetField(row, field);
            return value == null ? "" : value.ToString();
        }

        protected override void UpdateDisplay()
        {
            if (Inner == null)
                return;
            bool old = updating;
            updating = true;
            try
            {
                int index = Properties.IndexOfValue(EditValue);
                if (index >= Combo.Items.Count)
                    index = -1;
                if (Combo.SelectedIndex != index)
                    Combo.SelectedIndex = index;
                if (index < 0 && Combo.DropDownStyle != ComboBoxStyle.DropDownList)
                    Combo.Text = EditValue == null ? Properties.NullText : "";
            }
            finally
            {
                updating = old;
            }
        }

        private void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            if (syncing || updating || rows == null)
                return;
            int index = Combo.SelectedIndex;
            if (index >= 0 && index < rows.Count)
                SetEditValueFromInner(RepositoryItemLookUpEdit.GetField(rows[index], Properties.ValueMember));
        }

        /// <summary>Typed text is taken over by DoValidate or on leaving.</summary>
        protected override void OnInnerTextEdited()
        {
        }

        /// <summary>Takes over the typed text: the row shown by that text, or null for an empty text.</summary>
        public override bool DoValidate()
        {
            string text = Combo.Text;
            if (text.Length == 0)
                SetEditValueFromInner(null);
            else if (rows != null)
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    if (string.Equals(FieldText(rows[i], Properties.DisplayMember), text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        SetEditValue(RepositoryItemLookUpEdit.GetField(rows[i], Properties.ValueMember));
                        break;
                    }
                }
            }
            UpdateDisplay();
            return base.DoValidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Combo.DropDownStyle != ComboBoxStyle.DropDownList)
                DoValidate();
            base.OnLeave(e);
        }

        /// <summary>Draws a dropdown row as the visible Columns, each in its share of the width.</summary>
        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || rows == null || e.Index >= rows.Count)
                return;
            object row = rows[e.Index];
            if ((e.State & DrawItemState.ComboBoxEdit) != 0)
            {
                TextRenderer.DrawText(e.Graphics, FieldText(row, Properties.DisplayMember), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                return;
            }
            // Rows are drawn as column cells only, with no header row; DevExpress shows the column
            // captions above the rows unless ShowHeader is turned off.
            int total = 0;
            foreach (LookUpColumnInfo column in Properties.Columns)
                if (column.Visible)
                    total += Math.Max(1, column.Width);
            int x = e.Bounds.X;
            foreach (LookUpColumnInfo column in Properties.Columns)
            {
                if (!column.Visible)
                    continue;
                int w = e.Bounds.Width * Math.Max(1, column.Width) / Math.Max(1, total);
                Rectangle cell = new Rectangle(x, e.Bounds.Y, w, e.Bounds.Height);
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                    | (column.Alignment == HorzAlignment.Far ? TextFormatFlags.Right : column.Alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                TextRenderer.DrawText(e.Graphics, FieldText(row, column.FieldName), e.Font, cell, e.ForeColor, flags);
                x += w;
            }
        }
    }
}
