// Stand-in for DevExpress DevExpress.XtraEditors.Mask.AutoCompleteType, written from this project's callers.
namespace DevExpress.XtraEditors.Mask
{
    /// <summary>Automatic completion of masked input.</summary>
    public enum AutoCompleteType
    {
        Default,
        None
    }
}
