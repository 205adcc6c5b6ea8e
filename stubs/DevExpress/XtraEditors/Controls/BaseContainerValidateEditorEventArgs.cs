// Stand-in for DevExpress DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A value an in-place editor is about to post; Valid false with ErrorText rejects it.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
            ErrorText = "";
        }

        public object Value { get; set; }

        public bool Valid { get; set; }

        public string ErrorText { get; set; }
    }
}
