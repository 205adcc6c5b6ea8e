// Stand-in for DevExpress DevExpress.XtraTabbedMdi.MdiTabPageEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraTabbedMdi
{
    /// <summary>Names the tab of an MDI child.</summary>
    public class MdiTabPageEventArgs : EventArgs
    {
        public MdiTabPageEventArgs(XtraMdiTabPage page)
        {
            Page = page;
        }

        public XtraMdiTabPage Page { get; private set; }
    }
}
