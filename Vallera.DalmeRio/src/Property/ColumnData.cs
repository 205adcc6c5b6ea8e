/*
 * Plain holder for a column's name index, name and width.
 */
namespace Vallera.DalmeRio.Property
{
    public class ColumnData
    {
        public int NameIndex;
        public string ColumnName;
        public int ColumnWidth;
    }
}
