// Stand-in for DevExpress DevExpress.Utils.DefaultBoolean, written from this project's callers.
namespace DevExpress.Utils
{
    /// <summary>A boolean that can also take the default value.</summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
