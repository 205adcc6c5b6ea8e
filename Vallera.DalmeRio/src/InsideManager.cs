/*
 * Builds and maintains a one-table DataSet of variable rows for an external grid, turning each
 * Variable into display values: its ID as text, a connection name looked up through the project's
 * ConnectManager, and an uppercase type label. Callers add rows with InsertData, then change or
 * drop them by ID with UpDateData and RemoveData, which both key on the Index column. Because
 * Index holds the Guid as text, lookups convert the ID with ToString before searching, and
 * GetLastRowIndex parses it back.
 */
using System;
using System.Data;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// 提供 DalmeRio 移出變數的表格訊息。
    /// </summary>
    public class InsideManager
    {
        private DataSet _ds;
        private DataTable _table;
        private ConnectManager _cm;

        /// <summary>
        /// 初始化新的實體。
        /// </summary>
        public InsideManager(IProject project)
        {
            // The manager is fetched by name and cast directly, so the project must return a
            // ConnectManager here; any other object type throws InvalidCastException.
            _cm = (ConnectManager)project.GetManager("ConnectManager");
            _ds = new DataSet("VariableManager");
            _table = _ds.Tables.Add("VariableTable");
            // Seven columns are created in this order, and GetColumnName reports them in the same
            // order. Index is stored as a string rather than a Guid, and only Length is numeric.
            _table.Columns.Add("Index", typeof(string));
            _table.Columns.Add("Name", typeof(string));
            _table.Columns.Add("Connection", typeof(string));
            _table.Columns.Add("DataType", typeof(string));
            _table.Columns.Add("Address", typeof(string));
            _table.Columns.Add("Length", typeof(int));
            _table.Columns.Add("Comment", typeof(string));
        }

        /// <summary>
        /// 取得用來提供給外部表格使用的資料集合。
        /// </summary>
        public DataSet DataSet
        {
            // Returns the same DataSet instance each time, so a grid bound to it sees every later
            // insert, update and delete.
            get { return _ds; }
        }

        /// <summary>
        /// 取得表格的名稱。
        /// </summary>
        public String TableName
        {
            get { return _table.TableName; }
        }

        /// <summary>
        /// 清除表格中目前的所有資料，但不影響 DataSet 中的訊息。
        /// </summary>
        public void ClearTable()
        {
            _table.Rows.Clear();
        }

        /// <summary>
        /// 在資料表格中插入一項新的資料。
        /// </summary>
        /// <param name="source">指定的變數資料來源。</param>
        /// <returns>插入後表格中的資料筆數。</returns>
        public int InsertData(Variable source)
        {
            DataRow row = _table.NewRow();
            row["Index"] = source.ID.ToString();
            row["Name"] = source.Name;
            row["Connection"] = GetConnectName(source.ConnectID);
            row["DataType"] = GetTypeName(source.Type);
            row["Address"] = source.RegisterString;
            row["Length"] = source.Length;
            row["Comment"] = source.Comment;
            _table.Rows.Add(row);

            // The count includes the new row, so the first insert into an empty table returns 1.
            return _table.Rows.Count;
        }

        /// <summary>
        /// 更新資料表格中的一項資料內容。這會影響 DataSet 中的資料。
        /// </summary>
        /// <param name="source">指定的變數資料來源。</param>
        public void UpDateData(Variable source)
        {
            // The primary key exists only for this lookup so that Rows.Find can search by Index.
            // Index values must be unique and non-null at this moment, because assigning a key
            // over duplicate values throws.
            _table.PrimaryKey = new DataColumn[] { _table.Columns["Index"] };
            DataRow dr = _table.Rows.Find(source.ID.ToString());
            // An ID that matches no row leaves the table unchanged.
            if (dr != null)
            {
                dr["Index"] = source.ID.ToString();
                dr["Name"] = source.Name;
                dr["Connection"] = GetConnectName(source.ConnectID);
                dr["DataType"] = GetTypeName(source.Type);
                dr["Address"] = source.RegisterString;
                dr["Length"] = source.Length;
                dr["Comment"] = source.Comment;
            }
            // With the key cleared again, the table enforces no uniqueness between lookups.
            _table.PrimaryKey = null;
        }

        /// <summary>
        /// 自表格中刪除指定的資料項目。
        /// </summary>
        /// <param name="Index">項目的索引值。</param>
        public void RemoveData(Guid Index)
        {
            _table.PrimaryKey = new DataColumn[] { _table.Columns["Index"] };
            DataRow dr = _table.Rows.Find(Index.ToString());
            // For a row that was added and not yet accepted, Delete removes it from Rows; an
            // accepted row would only be marked Deleted.
            if (dr != null) dr.Delete();
            _table.PrimaryKey = null;
        }

        /// <summary>
        /// 取得表格中所擁有的欄位名稱。
        /// </summary>
        /// <returns></returns>
        public string[] GetColumnName()
        {
            string[] name = new string[_table.Columns.Count];
            int n = 0;
            foreach (DataColumn column in _table.Columns)
            { name[n] = column.ColumnName; n++; }
            return name;
        }

        // 取得最後一筆資料的索引值，如果失敗傳回 Guid.Empty，這項成功才能進行排序
        public Guid GetLastRowIndex()
        {
            if (_table.Rows.Count == 0) return Guid.Empty;
            DataRow r = _table.Rows[_table.Rows.Count - 1];
            // Takes the row at the highest position, which is the most recently inserted one while
            // rows are only appended through InsertData.
            return new Guid((string)r["Index"]);
        }

        // 取得通訊設定檔名字
        private string GetConnectName(Guid ConnectIndex)
        {
            // Guid.Empty means no external connection and is shown as the fixed name Internal_HMI
            // without consulting the ConnectManager. An ID that the manager cannot resolve gives
            // null.
            if (ConnectIndex == System.Guid.Empty) return "Internal_HMI";
            Connection conn = _cm.GetConnection(ConnectIndex);
            if (conn == null) return null;
            return conn.Name;
        }

        // 取得 Type Value 所對應的名稱
        private string GetTypeName(int TypeValue)
        {
            // Maps each DataTypes member to its uppercase label, so DataTypes.Word becomes "WORD";
            // any int outside these nine cases is shown as "Unknown".
            switch (TypeValue)
            {
                case (int)DataTypes.Bit:
                    return "BIT";
                case (int)DataTypes.Byte:
                    return "BYTE";
                case (int)DataTypes.Char:
                    return "CHAR";
                case (int)DataTypes.Word:
                    return "WORD";
                case (int)DataTypes.Int:
                    return "INT";
                case (int)DataTypes.DWord:
                    return "DWORD";
                case (int)DataTypes.Long:
                    return "LONG";
                case (int)DataTypes.Float:
                    return "FLOAT";
                case (int)DataTypes.String:
                    return "STRING";
                default:
                    return "Unknown";
            }


        }

    }
}
