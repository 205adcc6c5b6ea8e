/*
 * Keeps digital alarm entries in a table inside its own DataSet, with the Index column holding the
 * string form of each entry's Index. Rows are appended with a running serial number, found by
 * Index for update or delete, and renumbered on demand. The primary key is set only for the
 * duration of each lookup and cleared again on every return path, so between calls the table has
 * no key.
 */
using System;
using System.Data;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// System Build in Alarm Manager - DigitalAlarmManager
	/// </summary>
	public class InsideDigitalManager
	{
		#region private data member

		private DataSet		_ds;
		private DataTable	_table;

		#endregion

		public InsideDigitalManager()
		{
			_ds		= new DataSet("AlarmManager");
			_table	= _ds.Tables.Add("DigitalAlarmTable");

			_table.Columns.Add("Index", typeof(string));
			_table.Columns.Add("SerialNo", typeof(int));
			_table.Columns.Add("TagName", typeof(string));
			_table.Columns.Add("Detonate", typeof(string));
			_table.Columns.Add("Caption", typeof(string));
		}

		#region Properties

		/// <summary>
		/// Exposes the live DataSet rather than a copy, so callers see and can change the same
		/// rows.
		/// </summary>
		public DataSet	GetDataSet
		{
			get{ return _ds; }
		}
		#endregion

		#region Public Functions

		public String GetDigitalColumnName(int ColumnIndex)
		{
			// Indexes at or past the column count return null; a negative index is not caught here
			// and makes the column lookup throw.
			if (ColumnIndex >= _table.Columns.Count)
				return null;
			else
				return _table.Columns[ColumnIndex].ColumnName;
		}

		public string GetDigitalTableName()
		{
			return _table.TableName;
		}

		public void ClearDigitalTableRow()
		{
			_table.Rows.Clear();
		}

		/// <summary>
		/// 執行插入Alarm資料
		/// </summary>
		/// <param name="source"></param>
		public void InsertDigitalData(DigitalStructure source)	
		{
			DataRow row = _table.NewRow();
			row["Index"]	= source.Index.ToString();
			// One more than the current row count, for example 4 when 3 rows exist.
			row["SerialNo"]	= _table.Rows.Count + 1;
			row["TagName"]	= source.TagName;
			row["Detonate"]	= source.Detonate;
			row["Caption"]	= source.Caption;
			_table.Rows.Add(row);
		}

		/// <summary>
		/// 修改後存入table,並return是否有異動情況。
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public Boolean UpDateDigitalData(DigitalStructure source)
		{
			// Setting the key builds the index Rows.Find needs; it throws if existing Index values
			// are duplicated or null.
			_table.PrimaryKey = new DataColumn[]{_table.Columns["Index"]};
			DataRow row = _table.Rows.Find(source.Index.ToString());
			if(row == null)
			{
				_table.PrimaryKey = null;
				return false;
			}
			
			// The key value is written back unchanged, because the row was found by that same
			// string.
			row["Index"]	= source.Index.ToString();
			row["TagName"]	= source.TagName;
			row["Detonate"] = source.Detonate;
			row["Caption"]	= source.Caption;

			// The key is cleared again before returning, as on the not-found path.
			_table.PrimaryKey = null;
			return true;
		}

		public Boolean DeleteDigitalData(Guid Index)
		{
			_table.PrimaryKey = new DataColumn[]{_table.Columns["Index"]};
			DataRow row = _table.Rows.Find(Index.ToString());
			if(row == null)
			{
				_table.PrimaryKey = null;
				return false;
			}
			// A row added since the last AcceptChanges is removed at once; any other row stays in
			// the table marked as deleted.
			row.Delete();
			_table.PrimaryKey = null;
			return true;
		}

		/// <summary>
		/// 重新把記錄數寫到SerialNo欄
		/// </summary>
		public void ReSetSerialNo()
		{
			// Numbering restarts at 1 and follows the current row order.
			int i = 1;

			foreach (DataRow dr in _table.Rows)
			{
				dr["SerialNo"] = i;
				i++;
			}
		}

		#endregion
	}
}
