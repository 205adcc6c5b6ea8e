// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ButtonPressedEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Names the editor button that was pressed or clicked.</summary>
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }
}
