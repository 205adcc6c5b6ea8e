// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ClosedEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A popup has closed.</summary>
    public class ClosedEventArgs : EventArgs
    {
    }
}
