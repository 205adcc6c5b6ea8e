// Stand-in for DevExpress DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit, written from this project's callers.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a text editor with buttons.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            buttons.Changed += delegate { OnPropertiesChanged(); };
        }

        public EditorButtonCollection Buttons
        {
            get { return buttons; }
        }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event ButtonPressedEventHandler ButtonPressed;

        public override BaseEdit CreateEditor()
        {
            return Attach(new ButtonEdit());
        }

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (ButtonClick != null)
                ButtonClick(sender, e);
        }

        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (ButtonPressed != null)
                ButtonPressed(sender, e);
        }
    }
}
