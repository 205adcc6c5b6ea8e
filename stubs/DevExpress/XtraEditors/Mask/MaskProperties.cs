// Stand-in for DevExpress DevExpress.XtraEditors.Mask.MaskProperties, written from this project's callers.
namespace DevExpress.XtraEditors.Mask
{
    /// <summary>Input mask of a text editor. EditMask is a .NET numeric format for spin editors.</summary>
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";

        public AutoCompleteType AutoComplete { get; set; }
    }
}
