/*
 * Wraps one DataRow of a recipe table and reads or writes its cells as decimal, by position, by
 * column name or by a RecipeColumn's name. It also carries a display name that starts as "Record".
 * SaveToStream writes a leading integer, the name, a count, and then a name/value pair for each
 * column. LoadFromStream reads the same layout back, matching columns by name in the row's current
 * table.
 */
using System;
using System.Data;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000
{
	public class RecipeRow : IPersistentObject
	{
		private DataRow _row = null;
		private string _name;
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		public DataRow Row
		{
			get
			{
				return _row;
			}
		}
		public RecipeRow(DataRow row)
		{
			_row = row;
			_name = "Record";
		}

		public decimal GetValue(int index)
		{
			return (decimal)_row[index];
		}

		public decimal GetValue(string columnName)
		{
			return (decimal)_row[columnName];
		}

		public decimal GetValue(RecipeColumn column)
		{
			return (decimal)_row[column.Name];
		}

		public void SetValue(int index,decimal value)
		{
			_row[index] = value;
		}

		public void SetValue(string columnName,decimal value)
		{
			_row[columnName] = value;
		}

		public void SetValue(RecipeColumn column,decimal value)
		{
			_row[column.Name] = value;
		}

		public void LoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			// This is the COLUMN_MAX value written first by SaveToStream; it is read and
			// discarded.
			reader.ReadInt32();
			_name = reader.ReadString();
			int count = reader.ReadInt32();
			for(int i=0;i<count;i++)
			{
				string columnName = reader.ReadString() ;
				decimal value = reader.ReadDecimal();
				// Each pair is read even when its column is missing, which keeps the stream
				// aligned; values for unknown columns are simply dropped.
				int index = _row.Table.Columns.IndexOf(columnName);
				if(index >= 0)
				{
					DataColumn column = _row.Table.Columns[index];
					_row[column] = value;
				}
			}
		}

		public void SaveToStream(PersistentWriter writer,PersistentArgs args)
		{
			writer.Write(RecipeTable.COLUMN_MAX);
			writer.Write(_name);
			writer.Write(_row.ItemArray.Length);
			for(int i=0;i<_row.ItemArray.Length;i++)
			{
				DataColumn column = _row.Table.Columns[i];
				writer.Write(column.ColumnName);
				writer.Write((decimal)_row[column]);
			}
		}
	}
}
