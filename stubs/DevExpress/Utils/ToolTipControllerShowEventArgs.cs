// Stand-in for DevExpress DevExpress.Utils.ToolTipControllerShowEventArgs, written from this project's callers.
using System;

namespace DevExpress.Utils
{
    /// <summary>What a tooltip controller shows: text, title and icon.</summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs()
        {
            ImageIndex = -1;
            ToolTip = "";
            Title = "";
        }

        public string ToolTip { get; set; }

        public string Title { get; set; }

        public ToolTipIconType IconType { get; set; }

        public ToolTipIconSize IconSize { get; set; }

        public int ImageIndex { get; set; }
    }
}
