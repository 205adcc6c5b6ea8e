// Stand-in for DevExpress DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection, written from this project's callers.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The columns of a lookup editor's dropdown list.</summary>
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns)
                Add(column);
        }
    }
}
