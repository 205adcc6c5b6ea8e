// Stand-in for DevExpress DevExpress.Utils.ToolTipItemCollection, written from this project's callers.
using System.Collections.Generic;

namespace DevExpress.Utils
{
    /// <summary>The text lines of a super tooltip.</summary>
    public class ToolTipItemCollection : List<string>
    {
    }
}
