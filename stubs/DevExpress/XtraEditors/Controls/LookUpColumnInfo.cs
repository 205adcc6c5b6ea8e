// Stand-in for DevExpress DevExpress.XtraEditors.Controls.LookUpColumnInfo, written from this project's callers.
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A column of a lookup editor's dropdown list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            Visible = true;
        }

        /// <summary>
        /// This stub drops formatType, formatString and sortOrder, which DevExpress keeps as the
        /// column's FormatType, FormatString and SortOrder.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            Visible = visible;
            Alignment = alignment;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment)
        {
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        /// <summary>Relative width of the column in the dropdown.</summary>
        public int Width { get; set; }

        public bool Visible { get; set; }

        public HorzAlignment Alignment { get; set; }
    }
}
