// Stand-in for DevExpress DevExpress.XtraEditors.Controls.ButtonPredefines, written from this project's callers.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Predefined look of an editor button.</summary>
    public enum ButtonPredefines
    {
        Glyph,
        Ellipsis,
        Combo,
        DropDown,
        Down,
        Plus
    }
}
