// Stand-in for DevExpress DevExpress.XtraEditors.LineLocation, written from this project's callers.
namespace DevExpress.XtraEditors
{
    /// <summary>Where a label draws its line.</summary>
    public enum LineLocation
    {
        Default,
        Bottom
    }
}
