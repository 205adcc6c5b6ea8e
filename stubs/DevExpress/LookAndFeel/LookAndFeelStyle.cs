// Stand-in for DevExpress DevExpress.LookAndFeel.LookAndFeelStyle, written from this project's callers.
namespace DevExpress.LookAndFeel
{
    /// <summary>Painting style of the controls.</summary>
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        WindowsXP,
        Skin
    }
}
