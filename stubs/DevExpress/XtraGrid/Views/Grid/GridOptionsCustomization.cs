// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization, written from this project's callers.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>What the user may rearrange: AllowColumnMoving lets columns be dragged.</summary>
    public class GridOptionsCustomization
    {
        private bool _allowColumnMoving = true;
        internal Action Changed;

        public bool AllowColumnMoving
        {
            get { return _allowColumnMoving; }
            set
            {
                _allowColumnMoving = value;
                if (Changed != null)
                    Changed();
            }
        }

        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
    }
}
