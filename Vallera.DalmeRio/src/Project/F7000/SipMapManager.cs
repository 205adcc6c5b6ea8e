using System;
using System.Data;
using System.IO;
using System.Text;
using DevExpress.XtraGrid.Views.Grid;

namespace Vallera.DalmeRio.Project.F7000
{
    /// <summary>
    /// Keeps the SIP phone map (phone number, IP address, comment per room) and the screen page
    /// shown for calls.
    /// </summary>
    public class SipMapManager : AbstractManager
    {
        private const string PhoneNumber = "Phone Number";
        private const string IpAddress = "IP Address";
        private const string Comment = "Comment";

        private DataTable _table;
        private int _showPage = 0;

        public SipMapManager(IProject project) : base(project)
        {
            _table = new DataTable("SipMap");
            _table.Columns.Add(PhoneNumber, typeof(string));
            _table.Columns.Add(IpAddress, typeof(string));
            _table.Columns.Add(Comment, typeof(string));
        }

        /// <summary>
        /// Returns a copy of the map; edits reach the manager through SaveToDataTable.
        /// </summary>
        public DataTable GetDataTable()
        {
            return _table.Copy();
        }

        public int GetShowPage()
        {
            return _showPage;
        }

        public void SetShowPage(int page)
        {
            _showPage = page;
        }

        /// <summary>
        /// Takes over the rows shown in the grid and returns a copy of the stored map.
        /// </summary>
        public DataTable SaveToDataTable(GridView view)
        {
            _table.Rows.Clear();
            for (int i = 0; i < view.RowCount; i++)
            {
                DataRow src = view.GetDataRow(i);
                if (src == null) continue;
                AddRow(Convert.ToString(src[PhoneNumber]), Convert.ToString(src[IpAddress]), Convert.ToString(src[Comment]));
            }
            return GetDataTable();
        }

        /// <summary>
        /// Reads a text file of lines "phone number TAB IP address TAB comment"; a line without
        /// both phone number and address throws and leaves the map unchanged.
        /// </summary>
        public void ImportDataTableFromFile(string fileName)
        {
            DataTable table = _table.Clone();
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                if (line.Trim().Length == 0) continue;
                string[] parts = line.Split('\t');
                if (parts.Length < 2) throw new FormatException(line);
                table.Rows.Add(new object[] { parts[0], parts[1], parts.Length > 2 ? parts[2] : "" });
            }
            _table = table;
        }

        /// <summary>
        /// Writes the map in the form ImportDataTableFromFile reads.
        /// </summary>
        public void ExportDataTabletoFile(string fileName)
        {
            using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                foreach (DataRow row in _table.Rows)
                    w.WriteLine(row[PhoneNumber] + "\t" + row[IpAddress] + "\t" + row[Comment]);
            }
        }

        private void AddRow(string phone, string ip, string comment)
        {
            _table.Rows.Add(new object[] { phone, ip, comment });
        }

        public override void SaveToStream(Stream s)
        {
            BinaryWriter w = new BinaryWriter(s, Encoding.Unicode);
            w.Write("SipMapTable");
            w.Write(1000);
            w.Write(_showPage);
            w.Write(_table.Rows.Count);
            foreach (DataRow row in _table.Rows)
            {
                w.Write(Convert.ToString(row[PhoneNumber]));
                w.Write(Convert.ToString(row[IpAddress]));
                w.Write(Convert.ToString(row[Comment]));
            }
        }

        public override void LoadFromStream(Stream s)
        {
            BinaryReader r = new BinaryReader(s, Encoding.Unicode);
            if (r.ReadString() != "SipMapTable")
                throw new Exception("SIP資料，字串識別碼不符!");
            if (r.ReadInt32() != 1000)
                throw new Exception("SIP資料版本不符!");
            _showPage = r.ReadInt32();
            _table.Rows.Clear();
            int count = r.ReadInt32();
            for (int i = 0; i < count; i++)
                AddRow(r.ReadString(), r.ReadString(), r.ReadString());
        }
    }
}
