// Stand-in for DevExpress DevExpress.XtraEditors.ButtonEdit, written from this project's callers.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Text editor with the buttons of Properties.Buttons at its right.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly Panel buttonPanel = new Panel();

        public ButtonEdit()
        {
            buttonPanel.Dock = DockStyle.Right;
            buttonPanel.Width = 0;
            Controls.Add(buttonPanel);
            RebuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        protected override bool TextReadOnly
        {
            get { return base.TextReadOnly || Properties.TextEditStyle != TextEditStyles.Standard; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Inner is TextBox)
                Inner.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            RebuildButtons();
        }

        /// <summary>Whether a button gets its own push button (editors with their own dropdown arrow skip the combo one).</summary>
        protected virtual bool ShowsButton(EditorButton button)
        {
            return true;
        }

        private void RebuildButtons()
        {
            if (buttonPanel == null || Properties == null)
                return;
            buttonPanel.SuspendLayout();
            foreach (Control c in buttonPanel.Controls)
                c.Dispose();
            buttonPanel.Controls.Clear();
            int width = 0;
            foreach (EditorButton button in Properties.Buttons)
            {
                if (!button.Visible || !ShowsButton(button))
                    continue;
                EditorButton editorButton = button;
                Button push = new Button();
                push.TabStop = false;
                push.Padding = Padding.Empty;
                push.Enabled = button.Enabled;
                push.Image = button.Image;
                push.Text = button.Image != null ? "" : CaptionOf(button);
                // A button whose Width is not positive gets a fixed 20 pixels in this stub.
                // DevExpress sizes such a button (Width -1 by default) to fit its glyph or
                // caption.
                push.Width = button.Width > 0 ? button.Width : 20;
                push.Dock = DockStyle.Left;
                push.MouseDown += delegate(object s, MouseEventArgs e)
                {
                    if (e.Button == MouseButtons.Left)
                        Properties.RaiseButtonPressed(this, new ButtonPressedEventArgs(editorButton));
                };
                push.Click += delegate { OnEditorButtonClick(editorButton); };
                buttonPanel.Controls.Add(push);
                push.BringToFront();
                width += push.Width;
            }
            buttonPanel.Width = width;
            buttonPanel.ResumeLayout();
        }

        private static string CaptionOf(EditorButton button)
        {
            if (!string.IsNullOrEmpty(button.Caption))
                return button.Caption;
            // Predefined kinds get a text character in this stub instead of the skinned glyph that
            // DevExpress draws for them.
            switch (button.Kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down:
                    return "\u25BC";
                case ButtonPredefines.Plus:
                    return "+";
                case ButtonPredefines.Ellipsis:
                    return "...";
            }
            return "";
        }

        /// <summary>A button was clicked: raises ButtonClick.</summary>
        protected virtual void OnEditorButtonClick(EditorButton button)
        {
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }

        /// <summary>Whether a button opens the dropdown.</summary>
        protected static bool IsDropDownButton(EditorButton button)
        {
            return button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || button.Kind == ButtonPredefines.Down;
        }
    }
}
