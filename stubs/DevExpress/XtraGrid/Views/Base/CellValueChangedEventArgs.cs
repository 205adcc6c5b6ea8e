// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs, written from this project's callers.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A cell value of a row: the one being typed (CellValueChanging) or the one just stored (CellValueChanged).</summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        private int _rowHandle;
        private GridColumn _column;
        private object _value;

        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            _rowHandle = rowHandle;
            _column = column;
            _value = value;
        }

        public int RowHandle
        {
            get { return _rowHandle; }
        }

        public GridColumn Column
        {
            get { return _column; }
        }

        public object Value
        {
            get { return _value; }
        }
    }
}
