// Stand-in for DevExpress DevExpress.Utils.HorzAlignment, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>Horizontal text alignment.</summary>
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far,
        Max
    }
}
