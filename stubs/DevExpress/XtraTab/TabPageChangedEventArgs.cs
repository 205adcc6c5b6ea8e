// Stand-in for DevExpress DevExpress.XtraTab.TabPageChangedEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraTab
{
    /// <summary>The selected tab page has changed.</summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; private set; }
    }
}
