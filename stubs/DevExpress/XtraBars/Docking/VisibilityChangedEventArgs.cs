// Stand-in for DevExpress DevExpress.XtraBars.Docking.VisibilityChangedEventArgs, written from this project's callers.
using System;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Gives the new Visibility of a dock panel.</summary>
    public class VisibilityChangedEventArgs : EventArgs
    {
        private DockVisibility _visibility;

        public VisibilityChangedEventArgs(DockVisibility visibility)
        {
            _visibility = visibility;
        }

        public DockVisibility Visibility
        {
            get { return _visibility; }
        }
    }
}
