// Stand-in for DevExpress DevExpress.XtraEditors.TextEdit, written from this project's callers.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Text editor: a TextBox whose text is the edit value.</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            SetInner(CreateInnerControl());
            Inner.TextChanged += OnInnerTextChanged;
        }

        /// <summary>The Windows Forms editor this editor shows.</summary>
        protected virtual Control CreateInnerControl()
        {
            return new TextBox();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        public override string Text
        {
            get { return Inner == null ? "" : Inner.Text; }
            set
            {
                if (Inner != null)
                    Inner.Text = value ?? "";
            }
        }

        private void OnInnerTextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
            if (!updating)
                OnInnerTextEdited();
        }

        /// <summary>The user (or the Text property) changed the text: it becomes the edit value.</summary>
        protected virtual void OnInnerTextEdited()
        {
            SetEditValueFromInner(Inner.Text);
        }

        protected override void UpdateDisplay()
        {
            updating = true;
            try
            {
                Inner.Text = Properties.GetDisplayText(EditValue);
            }
            finally
            {
                updating = false;
            }
        }

        /// <summary>Whether typing is blocked.</summary>
        protected virtual bool TextReadOnly
        {
            get { return Properties.ReadOnly; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox box = Inner as TextBox;
            if (box != null)
            {
                box.ReadOnly = TextReadOnly;
                box.TextAlign = Properties.Appearance.GetHorizontalAlignment(HorizontalAlignment.Left);
            }
        }

        public void SelectAll()
        {
            TextBoxBase box = Inner as TextBoxBase;
            if (box != null)
                box.SelectAll();
            ComboBox combo = Inner as ComboBox;
            if (combo != null)
                combo.SelectAll();
        }
    }
}
