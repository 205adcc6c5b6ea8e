using System;
using System.Data;

namespace Vallera.DalmeRio.Project
{
    /// <summary>
    /// The project's data set: the tables F7Project fills with its default rows (logout setting,
    /// passwords, screen control) and that the managers start from.
    /// </summary>
    public class Database_1000 : DataSet
    {
        public Database_1000()
        {
            this.DataSetName = "Database_1000";
            AddTable("LogOutTable", "Time", typeof(int), "IsJumpPage", typeof(bool), "JumpPage", typeof(int));
            AddTable("PassWordTable", "ID", typeof(string), "PassWord", typeof(string), "Power", typeof(int));
            AddTable("FrameControlTable", "Enable_Monitor", typeof(bool), "ReadTag", typeof(string), "Enable_Notify", typeof(bool), "WriteTag", typeof(string));
        }

        /// <summary>
        /// Adds a table with the given (name, type) column pairs.
        /// </summary>
        private void AddTable(string name, params object[] columns)
        {
            DataTable table = new DataTable(name);
            for (int i = 0; i < columns.Length; i += 2)
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            this.Tables.Add(table);
        }
    }
}
