// Stand-in for DevExpress DevExpress.XtraEditors.Controls.CloseUpEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A popup closing with a value; AcceptValue false keeps the old edit value.</summary>
    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue)
        {
            Value = value;
            AcceptValue = acceptValue;
        }

        public object Value { get; set; }

        public bool AcceptValue { get; set; }
    }
}
