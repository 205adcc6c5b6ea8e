// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridOptionsView, written from this project's callers.
using System;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Display options: ColumnAutoWidth fits the columns to the width, NewItemRowPosition adds a row for new records.</summary>
    public class GridOptionsView
    {
        private bool _columnAutoWidth = true;
        private NewItemRowPosition _newItemRowPosition;
        internal Action Changed;

        public bool ColumnAutoWidth
        {
            get { return _columnAutoWidth; }
            set
            {
                _columnAutoWidth = value;
                if (Changed != null)
                    Changed();
            }
        }

        public GroupDrawMode GroupDrawMode { get; set; }

        public NewItemRowPosition NewItemRowPosition
        {
            get { return _newItemRowPosition; }
            set
            {
                _newItemRowPosition = value;
                if (Changed != null)
                    Changed();
            }
        }

        public bool RowAutoHeight { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowGroupedColumns { get; set; }
    }
}
