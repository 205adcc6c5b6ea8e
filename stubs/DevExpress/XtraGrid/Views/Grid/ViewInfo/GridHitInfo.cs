// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point of a grid view: whether it is a data row, and which.</summary>
    public class GridHitInfo
    {
        private bool _inRow;
        private int _rowHandle;

        public GridHitInfo(bool inRow, int rowHandle)
        {
            _inRow = inRow;
            _rowHandle = rowHandle;
        }

        public bool InRow
        {
            get { return _inRow; }
        }

        public int RowHandle
        {
            get { return _rowHandle; }
        }
    }
}
