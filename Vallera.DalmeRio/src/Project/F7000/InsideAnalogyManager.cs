using System.Data;
using System;


namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Inside Analogy Manage.
	/// Follow For DalmeRio F7000.
	/// </summary>
	public class InsideAnalogyManager
	{
		DataSet _ds;
		DataTable _table;
		public InsideAnalogyManager()
		{
			// All analog alarm rows live in one table named AnalogyAlarmTable inside this DataSet.
			_ds = new DataSet("AlarmManager");
			_table = _ds.Tables.Add("AnalogyAlarmTable");
			// Index holds the alarm Guid as a string and is used as the lookup key by update and
			// delete.
			_table.Columns.Add("Index",typeof(string));
			_table.Columns.Add("SerialNo",typeof(int));
			_table.Columns.Add("TagName",typeof(string));
			_table.Columns.Add("Reckon",typeof(string));
			_table.Columns.Add("CompareText",typeof(string));
			_table.Columns.Add("Caption",typeof(string));
		}

		/// <summary>
		/// DataSet.
		/// </summary>
		public DataSet GetDataSet
		{
			get{return _ds;}
		}
		/// <summary>
		/// Get Column Name.
		/// </summary>
		/// <param name="ColumnIndex"></param>
		/// <returns></returns>
		public string GetAnalogyColumnName(int ColumnIndex){
			// Returns null for an index past the last column; negative indexes are not checked and
			// will throw.
			if(ColumnIndex >= _table.Columns.Count)
				return null;
			return _table.Columns[ColumnIndex].ColumnName;
		}
		/// <summary>
		/// Get Analogy Table Name.
		/// </summary>
		/// <returns></returns>
		public string GetAnalogyTableName(){
			return _table.TableName;
		}

		/// <summary>
		/// Clear Table Row.
		/// </summary>
		public void ClearAnalogyTableRow(){
			_table.Rows.Clear();
		}
		/// <summary>
		/// Add Info Anlogy.
		/// </summary>
		/// <param name="source"></param>
		public void InsertAnalogyData(AnalogyStructure source){
			// Insert To Table.
			DataRow row = _table.NewRow();
			row["Index"] = source.Index.ToString();
			// SerialNo is one more than the current row count, so the first row gets 1; deletions
			// can leave gaps until ReSetSerialNo runs.
			row["SerialNo"] = _table.Rows.Count+1;
			row["TagName"] = source.TagName;
			row["Reckon"] = source.Reckon;
			row["CompareText"] = source.CompareText;
			row["Caption"] = source.Caption;
			_table.Rows.Add(row);
		}

		/// <summary>
		/// Update Anlogy Info Data.
		/// </summary>
		/// <returns></returns>
		public bool UpDateAnalogyData(AnalogyStructure source){
			// The primary key is set only for the Find call and cleared on every exit, so the
			// table normally has no key and duplicate Index values can be inserted.
			_table.PrimaryKey = new DataColumn[1]{_table.Columns["Index"]};
			// Find needs a primary key and matches the Guid's string form.
			DataRow row = _table.Rows.Find(source.Index.ToString());
			if(row == null){
				_table.PrimaryKey = null;
				return false;
			}
			row["Index"] = source.Index.ToString();
			row["TagName"] = source.TagName;
			row["Reckon"] = source.Reckon;
			row["CompareText"] = source.CompareText;
			row["Caption"] = source.Caption;
			_table.PrimaryKey = null;
			return true;
		}
		/// <summary>
		/// Delete Analogy Info Data.
		/// </summary>
		/// <param name="Index"></param>
		/// <returns></returns>
		public bool DeleteAnalogyData(Guid Index){
			// Same temporary-primary-key pattern as in UpDateAnalogyData.
			_table.PrimaryKey = new DataColumn[1]{_table.Columns["Index"]};
			DataRow row = _table.Rows.Find(Index.ToString());
			if(row == null){
				_table.PrimaryKey = null;
				return false;
			}
			// Delete only marks the row as deleted; it stays in Rows until changes are accepted.
			row.Delete();
			_table.PrimaryKey = null;
			return true;
		}
		/// <summary>
		/// Re Set DataTable Seqial No.
		/// </summary>
		public void ReSetSerialNo(){
			int serialNo = 1;
			// Numbers rows 1, 2, 3... in current row order.
			foreach(DataRow row in _table.Rows){
				row["SerialNo"] = serialNo;
				serialNo++;
			}
		}

	}
}
