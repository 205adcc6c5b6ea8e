// Stand-in for DevExpress DevExpress.Utils.VertAlignment, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>Vertical text alignment.</summary>
    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }
}
