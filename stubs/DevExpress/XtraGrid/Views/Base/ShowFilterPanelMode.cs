// Stand-in for DevExpress DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode, written from this project's callers.
namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>When the filter panel is shown (held only).</summary>
    public enum ShowFilterPanelMode
    {
        Default, Never
    }
}
