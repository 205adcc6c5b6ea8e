// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ChangingEventArgs, written from this project's callers.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An edit value about to change; Cancel keeps the old one.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; set; }
    }
}
