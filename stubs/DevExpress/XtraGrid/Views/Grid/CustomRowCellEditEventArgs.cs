// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs, written from this project's callers.
using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>The cell an editor is chosen for; a handler may set another RepositoryItem.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        private int _rowHandle;
        private GridColumn _column;

        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            _rowHandle = rowHandle;
            _column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle
        {
            get { return _rowHandle; }
        }

        public GridColumn Column
        {
            get { return _column; }
        }

        public RepositoryItem RepositoryItem { get; set; }
    }
}
