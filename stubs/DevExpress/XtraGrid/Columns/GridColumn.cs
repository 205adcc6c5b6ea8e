// Stand-in for DevExpress DevExpress.XtraGrid.Columns.GridColumn, written from this project's callers.
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A column of a grid view, bound to the data field FieldName. It is shown when Visible, at
    /// the place VisibleIndex gives; ColumnEdit is the editor used in its cells.
    /// </summary>
    public class GridColumn : Component
    {
        private string _caption = "";
        private string _fieldName = "";
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private OptionsColumn _optionsColumn = new OptionsColumn();
        private OptionsColumnFilter _optionsFilter = new OptionsColumnFilter();
        private AppearanceObject _appearanceCell = new AppearanceObject();
        private AppearanceObject _appearanceHeader = new AppearanceObject();
        internal GridView View;

        public GridColumn()
        {
            _optionsColumn.Owner = this;
            _appearanceCell.Changed += delegate { Changed(); };
            _appearanceHeader.Changed += delegate { Changed(); };
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public UnboundColumnType UnboundType { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value == null ? "" : value; Changed(); }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value == null ? "" : value; Changed(); }
        }

        public RepositoryItem ColumnEdit { get; set; }

        /// <summary>Showing a column without a place puts it last; hiding it clears its place.</summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (!value)
                    _visibleIndex = -1;
                else if (_visibleIndex < 0)
                    _visibleIndex = View != null ? View.VisibleColumnCount() : 0;
                Changed();
            }
        }

        /// <summary>Place among the shown columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                _visibleIndex = value;
                _visible = value >= 0;
                Changed();
            }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; Changed(); }
        }

        /// <summary>Position of the column in the view's Columns.</summary>
        public int AbsoluteIndex
        {
            get { return View != null ? View.Columns.IndexOf(this) : -1; }
        }

        public OptionsColumn OptionsColumn
        {
            get { return _optionsColumn; }
        }

        public OptionsColumnFilter OptionsFilter
        {
            get { return _optionsFilter; }
        }

        public AppearanceObject AppearanceCell
        {
            get { return _appearanceCell; }
        }

        public AppearanceObject AppearanceHeader
        {
            get { return _appearanceHeader; }
        }

        /// <summary>Takes a width the user dragged, without rebuilding the columns.</summary>
        internal void SetWidth(int width)
        {
            _width = width;
        }

        /// <summary>Takes a place the user dragged the column to, without rebuilding the columns.</summary>
        internal void SetVisibleIndex(int visibleIndex)
        {
            _visibleIndex = visibleIndex;
        }

        internal void Changed()
        {
            if (View != null)
                View.ColumnsChanged();
        }
    }
}
