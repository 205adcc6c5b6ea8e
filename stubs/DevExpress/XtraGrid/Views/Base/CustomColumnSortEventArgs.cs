// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs, written from this project's callers.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Two values of a column with SortMode Custom; a handler sets Result (less than, equal to or more than 0) and Handled.</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        private GridColumn _column;
        private object _value1;
        private object _value2;

        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int result)
        {
            _column = column;
            _value1 = value1;
            _value2 = value2;
            Result = result;
        }

        public GridColumn Column
        {
            get { return _column; }
        }

        public object Value1
        {
            get { return _value1; }
        }

        public object Value2
        {
            get { return _value2; }
        }

        public int Result { get; set; }

        public bool Handled { get; set; }
    }
}
