/*
 * Keeps one grid table where column 0 holds a record's Guid as text, column 1 its name and later
 * columns its values in element order. Columns must be added with AddNewColumn before rows. Rows
 * are filled from records, optionally via CheckDotPosition, and found again by the Guid text.
 */
using System;
using System.Data;
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	public class DataDisplayManager
	{
		public DataDisplayManager()
		{
			this._ds = new DataSet();
			this._table = _ds.Tables.Add("DataTable");
		}

		private DataSet _ds;
		private DataTable _table;

		public DataSet DataSet
		{
			get{return this._ds;}
		}

		public string TableName
		{
			get{return this._table.TableName;}
		}

		public void ClearTable()
		{
			this._table.Clear();
			this._table.Columns.Clear();
		}

		public void AddNewColumn(string ColumnName)
		{
			this._table.Columns.Add(ColumnName,typeof(string));
		}

		/// <summary>
		/// Copies values unformatted; the table needs two more columns than there are values.
		/// </summary>
		public void NewRow(RecordStructure Value)
		{
			DataRow newRow= this._table.NewRow();

			newRow[0] = Value.Index.ToString();
			newRow[1] = Value.DataName;

			int j = 2;
			foreach(object cellValue in Value.Values)
			{
				newRow[j] = cellValue;
				j++;
			}

			this._table.Rows.Add(newRow);

		}

		/// <summary>
		/// Gives the row a new Guid and sets every value column to "0".
		/// </summary>
		public DataRow NewRow(string RecordName)
		{
			DataRow newRow= this._table.NewRow();

			newRow[0] = Guid.NewGuid().ToString();
			newRow[1] = RecordName;

			for(int i=2;i<this._table.Columns.Count;i++)
			{
				newRow[i] = "0";
			}

			this._table.Rows.Add(newRow);

			return newRow;
		}

		public void NewRow(ElementCollection element,RecordStructure Value)
		{
			DataRow newRow= this._table.NewRow();

			newRow[0] = Value.Index.ToString();
			newRow[1] = Value.DataName;

			
			int j = 0;
			foreach(ElementStructure temp in element)
			{
				newRow[j+2] = CSVFileProcess.CheckDotPosition(Value.Values[j],temp.DotPosition);
				j++;
			}

			this._table.Rows.Add(newRow);
		}

		/// <summary>
		/// Builds a record from a row: the Guid, the name and the values as shown (with the point
		/// placed).
		/// </summary>
		public RecordStructure GetRecord(DataRow row)
		{
			RecordStructure record = new RecordStructure();
			record.Index = new Guid((string)row[0]);
			// A DBNull name comes back as null.
			record.DataName = row[1] as string;
			for(int i = 2 ; i < this._table.Columns.Count ; i++)
			{
				record.Values.Add(row[i]);
			}
			return record;
		}

		/// <summary>
		/// Returns the record of the row with this Guid, or null when there is no such row.
		/// </summary>
		public RecordStructure GetRecord(Guid Index)
		{
			// Filters on the first column's name against the Guid text and uses the first match.
			DataRow[] rows = this._table.Select(this._table.Columns[0].ColumnName + " = '" + Index.ToString() + "'");
			if(rows.Length == 0)
			{
				return null;
			}
			return GetRecord(rows[0]);
		}

		public void UpDateData(ElementCollection element,RecordStructure record)
		{
			DataRow[] newRows = this._table.Select(this._table.Columns[0].ColumnName + " = '" + record.Index.ToString() + "'"); 
			// Only a single match is updated; zero or repeated Guids leave the table unchanged.
			if(newRows.Length != 1)
			{
				return;
			}
			newRows[0][this._table.Columns[0].ColumnName] = record.Index.ToString();
			newRows[0][this._table.Columns[1].ColumnName] = record.DataName;

			for(int i = 2 ; i < this._table.Columns.Count ; i++)
			{
				newRows[0][this._table.Columns[i].ColumnName] = 
					CSVFileProcess.CheckDotPosition(
					record.Values[i-2],
					element[i-2].DotPosition);
			}
		}
	}
}
