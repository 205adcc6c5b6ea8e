/*
 * Builds a DataSet of seven tables in its constructor: six plain DataTables made by AddTable from
 * name/type pairs, and LangTable as a typed DataTable. The typed table overrides DataTable's row
 * factory (NewRowFromBuilder, GetRowType), so every row it makes is a LangTableRow whose
 * properties read and write through the table's own column objects. Callers fill the plain tables
 * by column name and LangTable through its typed members.
 */
using System;
using System.Data;

namespace Vallera.DalmeRio.Project.Uncompiler
{
    /// <summary>
    /// Working tables of the uncompiler: they map the indexes found in compiled files back to
    /// variables, connections, pictures, macros, sampling tables, component classes and
    /// languages. LangTable is typed; the others are read by name.
    /// </summary>
    public class UncompilerDataset : DataSet
    {
        private LangTableDataTable tableLangTable;

        public UncompilerDataset()
        {
            this.DataSetName = "UncompilerDataset";
            // For example, VarTable gets four columns: Index int, Guid string, Name string, Type
            // int.
            AddTable("VarTable", "Index", typeof(int), "Guid", typeof(string), "Name", typeof(string), "Type", typeof(int));
            AddTable("ConnectTable", "Index", typeof(int), "Guid", typeof(string), "PLC", typeof(int));
            AddTable("PictureTable", "ID", typeof(int), "ImageType", typeof(int), "Filename", typeof(string), "Name", typeof(string), "Image", typeof(byte[]));
            AddTable("MacroSourceTable", "ID", typeof(int), "Macro", typeof(string));
            AddTable("SamplingTable", "Index", typeof(int), "Guid", typeof(string));
            AddTable("ClassTable", "ID", typeof(int), "Guid", typeof(string));
            this.Tables.Add(this.tableLangTable = new LangTableDataTable());
        }

        /// <summary>
        /// Adds a table with the given (name, type) column pairs.
        /// </summary>
        private void AddTable(string name, params object[] columns)
        {
            DataTable table = new DataTable(name);
            // Pairs are read two at a time, [0]/[1], [2]/[3] and so on, so the array must hold an
            // even count of alternating string and Type, or the cast or the index fails.
            for (int i = 0; i < columns.Length; i += 2)
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            this.Tables.Add(table);
        }

        public LangTableDataTable LangTable
        {
            get { return this.tableLangTable; }
        }

        public class LangTableDataTable : DataTable
        {
            private DataColumn columnLangIndex;
            private DataColumn columnLangCode;

            public LangTableDataTable() : base("LangTable")
            {
                this.Columns.Add(this.columnLangIndex = new DataColumn("LangIndex", typeof(int)));
                this.Columns.Add(this.columnLangCode = new DataColumn("LangCode", typeof(int)));
            }

            public DataColumn LangIndexColumn { get { return this.columnLangIndex; } }
            public DataColumn LangCodeColumn { get { return this.columnLangCode; } }

            public LangTableRow NewLangTableRow()
            {
                // NewRow goes through NewRowFromBuilder below, so this cast holds; the row stays
                // detached until AddLangTableRow adds it.
                return (LangTableRow)this.NewRow();
            }

            public void AddLangTableRow(LangTableRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// DataTable.Clone and Copy call CreateInstance, so copies stay LangTableDataTable
            /// instead of a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new LangTableDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LangTableRow(builder); }
            protected override Type GetRowType() { return typeof(LangTableRow); }
        }

        public class LangTableRow : DataRow
        {
            private LangTableDataTable tableLangTable;

            internal LangTableRow(DataRowBuilder rb) : base(rb)
            {
                // Kept so the properties below reach this table's typed column objects.
                this.tableLangTable = (LangTableDataTable)this.Table;
            }

            public int LangIndex
            {
                // Neither column has a default, so reading a value never set finds DBNull and the
                // cast throws; set both before reading.
                get { return (int)this[this.tableLangTable.LangIndexColumn]; }
                set { this[this.tableLangTable.LangIndexColumn] = value; }
            }

            public int LangCode
            {
                get { return (int)this[this.tableLangTable.LangCodeColumn]; }
                set { this[this.tableLangTable.LangCodeColumn] = value; }
            }
        }
    }
}
