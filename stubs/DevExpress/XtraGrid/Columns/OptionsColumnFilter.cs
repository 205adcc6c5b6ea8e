// Stand-in for DevExpress DevExpress.XtraGrid.Columns.OptionsColumnFilter, written from this project's callers.
namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Filter options of a column (held only; the grid shows no filter UI).</summary>
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; }
        public bool AllowAutoFilter { get; set; }
    }
}
