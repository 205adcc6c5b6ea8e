// Stand-in for DevExpress DevExpress.Data.SelectionChangedEventArgs, written from this project's callers.
using System;

namespace DevExpress.Data
{
    /// <summary>The selected rows have changed.</summary>
    public class SelectionChangedEventArgs : EventArgs
    {
    }
}
