// Stand-in for DevExpress DevExpress.XtraGrid.Views.Grid.GridOptionsFilter, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Filter options of a grid view (held only; no filter UI is shown).</summary>
    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; }
        public bool AllowFilterEditor { get; set; }
        public bool AllowMRUFilterList { get; set; }
    }
}
