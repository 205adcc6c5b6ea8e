// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridOptionsSelection, written from this project's callers.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Selection options: MultiSelect and whether it selects rows or cells.</summary>
    public class GridOptionsSelection
    {
        private bool _multiSelect;
        private GridMultiSelectMode _multiSelectMode;
        internal Action Changed;

        /// <summary>
        /// Both start false here, while DevExpress defaults them to true; nothing in this stub
        /// reads them.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }

        public bool MultiSelect
        {
            get { return _multiSelect; }
            set
            {
                _multiSelect = value;
                if (Changed != null)
                    Changed();
            }
        }

        public GridMultiSelectMode MultiSelectMode
        {
            get { return _multiSelectMode; }
            set
            {
                _multiSelectMode = value;
                if (Changed != null)
                    Changed();
            }
        }
    }
}
