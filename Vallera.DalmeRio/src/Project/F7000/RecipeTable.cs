/*
 * Holds a recipe as a grid of decimal values. A DataTable is kept alongside RecipeColumnCollection
 * and RecipeRowCollection wrappers, so each column and row exists both as a DataColumn or DataRow
 * and as a RecipeColumn or RecipeRow. Adds, removes and pastes update both sides and then raise
 * ColumnChanged or RowChanged with a RecipeActionArgs; moves reorder only the wrapper collections.
 * Columns and rows travel through the Windows Forms clipboard as RecipeStorage objects.
 * SaveToStream and LoadFromStream handle the name, captions, comment, columns and rows in one
 * fixed order.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Project.F7000
{
	public class RecipeTable : IDisposable,IPersistentObject
	{
		/// <summary>
		/// Acts as the column limit in Paste_Column and is written as the first integer of every
		/// saved table and row.
		/// </summary>
		public const int COLUMN_MAX = 2000;
		/// <summary>
		/// The next number tried for a generated "Element_NNNN" name; it only grows until
		/// ResetNameCount sets it back to 0.
		/// </summary>
		private int _nameCount = 0;
		private DataTable _table = default(DataTable);
		/// <summary>
		/// Starts as ten null captions; LoadFromStream replaces the array with one of the saved
		/// length.
		/// </summary>
		private string[] _caption = default(string[]);
		private RecipeColumnCollection _columns = default(RecipeColumnCollection);
		private RecipeRowCollection _rows = default(RecipeRowCollection);
		public string Comment = "";
		public event RecipeActionEventHandler ColumnChanged;
		public event RecipeActionEventHandler RowChanged;
		public RecipeColumn[] Columns
		{
			get
			{
				return _columns.ToArray();
			}
		}
		public RecipeRow[] Rows
		{
			get
			{
				return _rows.ToArray();
			}
		}
		public string[] Caption
		{
			get
			{
				return _caption;
			}
		}
		public string Name
		{
			get
			{
				return _table.TableName;
			}
			set
			{
				_table.TableName = value;
			}
		}
		public int ColumnCount
		{
			get
			{
				return _columns.Count;
			}
		}
		public int RowCount
		{
			get
			{
				return _rows.Count;
			}
		}

		public RecipeTable()
		{
			_columns = new RecipeColumnCollection(this);
			_rows = new RecipeRowCollection(this);
			_caption = new string[10];
			_table = new DataTable();
			_table.TableName = "Recipe";
		}

		public override string ToString()
		{
			return string.Format("Name:{0}   Element:{1}   Record:{2}   Comment:{3}",Name,ColumnCount,RowCount,Comment);
		}

		public void ResetNameCount()
		{
			_nameCount = 0;
		}
		/// <summary>
		/// Collects the current column names, then counts _nameCount up from its last value until
		/// "Element_" plus the four-digit counter is free. For example, with Element_0000 and
		/// Element_0001 taken and the counter at 0, it returns Element_0002 and leaves the counter
		/// at 2.
		/// </summary>
		private string GetColumnDefaultName()
		{
			System.Collections.Hashtable table = new System.Collections.Hashtable();
			foreach(RecipeColumn col in _columns)
			{
				table.Add(col.Name, col);
			}
			while(table.ContainsKey("Element_" + _nameCount.ToString("D4")))
			{
				_nameCount++;
			}
			return ("Element_" + _nameCount.ToString("D4"));
		}

		public RecipeColumn NewColumn()
		{
			DataColumn dataCol = new DataColumn(GetColumnDefaultName(),typeof(decimal));
			RecipeColumn col = new RecipeColumn(dataCol);
			// The default is set before the column joins _table, so rows already in the table get
			// 0 in the new column.
			dataCol.DefaultValue = 0m;
			_columns.Add(col);
			_table.Columns.Add(dataCol);
			OnColumnChanged(RecipeActionType.Column_Add,new RecipeColumn[] { col });
			return col;
		}

		public void RemoveColumn(int index)
		{
			RemoveColumn(_columns[index]);
		}

		public void RemoveColumn(RecipeColumn column)
		{
			// The column is removed from the DataTable by name and from the wrappers by reference,
			// and the event follows both removals.
			_table.Columns.Remove(column.Name);
			_columns.Remove(column);
			OnColumnChanged(RecipeActionType.Column_Delete,new RecipeColumn[] { column });
		}

		public RecipeColumn GetColumn(string name)
		{
			return _columns.FindColumnName(name);
		}

		public RecipeColumn GetColumn(int index)
		{
			return _columns[index];
		}

		/// <summary>
		/// All columns are removed first, then a single Column_Delete event carries the whole
		/// array.
		/// </summary>
		public void  RemoveColumn(RecipeColumn[] columns)
		{
			foreach (RecipeColumn column in columns)
			{
				_table.Columns.Remove(column.Name);
				_columns.Remove(column);
			}
			OnColumnChanged(RecipeActionType.Column_Delete,columns);
		}

		/// <summary>
		/// Only the wrapper order changes; the DataColumn keeps its position in _table. The
		/// Column_Move args carry the old and new index.
		/// </summary>
		public void MoveColumn(RecipeColumn column,int index)
		{
			int oldIndex = _columns.IndexOf(column);
			_columns.Remove(column);
			_columns.Insert(index,column);
			RecipeActionArgs args = new RecipeActionArgs(RecipeActionType.Column_Move,column,oldIndex,index);
			if(ColumnChanged != null)
				ColumnChanged(this,args);
		}

		public void  OnColumnUpdate(RecipeColumn[] columns)
		{
			OnColumnChanged(RecipeActionType.Column_Update,columns);
		}

		private void OnColumnChanged(RecipeActionType action,RecipeColumn[] columns)
		{
			RecipeActionArgs args = new RecipeActionArgs(action,columns);
			if(ColumnChanged != null)
				ColumnChanged(this,args);
		}

		public void Copy(RecipeColumn[] columns)
		{
			RecipeStorage rs = new RecipeStorage(columns);
			System.Windows.Forms.Clipboard.SetDataObject(rs);
		}

		public void Paste_Column()
		{
			System.Windows.Forms.IDataObject dataObject = System.Windows.Forms.Clipboard.GetDataObject();
			if (dataObject == null) return;
			if (!dataObject.GetDataPresent(typeof(RecipeStorage))) return;
			RecipeStorage rs = (RecipeStorage)dataObject.GetData(typeof(RecipeStorage));
			if (rs.Type != 0) return;
			// One unnamed decimal DataColumn is made for each stored column, and rs.Create builds
			// the RecipeColumns on them; if it throws, the paste ends with no change.
			DataColumn[] newcolumns = new DataColumn[rs.Count];
			RecipeColumn[] cs = null;
			for(int i=0;i<newcolumns.Length;i++)
				newcolumns[i] = new DataColumn("",typeof(decimal));
			try
			{
				cs = rs.Create(newcolumns);
			}
			catch
			{
				return;
			}
			// The limit check is all-or-nothing: with 1995 columns, pasting 6 gives 2001, which is
			// over 2000, so nothing is added.
			if(_columns.Count + cs.Length > COLUMN_MAX) return;
			for(int i=0;i<cs.Length;i++)
			{
				// A pasted name that is already in use is replaced by a generated Element_ name.
				// Each column's DefaultValue is copied onto its DataColumn before it is added.
				if(GetColumn(cs[i].Name)!=null)
					cs[i].Name = GetColumnDefaultName();
				cs[i].Column.DefaultValue = cs[i].DefaultValue;
				_columns.Add(cs[i]);
				_table.Columns.Add(cs[i].Column);
			}
			OnColumnChanged(RecipeActionType.Column_Add,cs);
		}

		public RecipeRow GetRow(int index)
		{
			return _rows[index];
		}

		public RecipeRow NewRow()
		{
			// The DataRow comes from _table, so it has every current column, and it is added to
			// both the DataTable and the wrapper list.
			DataRow dataRow = _table.NewRow();
			RecipeRow row = new RecipeRow(dataRow);
			_table.Rows.Add(dataRow);
			_rows.Add(row);
			OnRowChanged(RecipeActionType.Row_Add,new RecipeRow[] { row });
			return row;
		}

		public void RemoveRow(int index)
		{
			RemoveRow(_rows[index]);
		}

		public void RemoveRow(RecipeRow row)
		{
			_table.Rows.Remove(row.Row);
			_rows.Remove(row);
			OnRowChanged(RecipeActionType.Row_Delete,new RecipeRow[] { row });
		}

		public void RemoveRow(RecipeRow[] rows)
		{
			foreach (RecipeRow row in rows)
			{
				_table.Rows.Remove(row.Row);
				_rows.Remove(row);
			}
			OnRowChanged(RecipeActionType.Row_Delete,rows);
		}

		/// <summary>
		/// As with MoveColumn, only the wrapper order changes; the DataRow stays where it is in
		/// _table.
		/// </summary>
		public void MoveRow(RecipeRow row,int index)
		{
			int oldIndex = _rows.IndexOf(row);
			_rows.Remove(row);
			_rows.Insert(index,row);
			RecipeActionArgs args = new RecipeActionArgs(RecipeActionType.Row_Move,row,oldIndex,index);
			if(RowChanged != null)
				RowChanged(this,args);
		}

		public void OnRowUpdate(RecipeRow[] rows)
		{
			OnRowChanged(RecipeActionType.Row_Update,rows);
		}

		private void OnRowChanged(RecipeActionType action,RecipeRow[] rows)
		{
			RecipeActionArgs args = new RecipeActionArgs(action,rows);
			if(RowChanged != null)
				RowChanged(this,args);
		}

		public void Copy(RecipeRow[] rows)
		{
			RecipeStorage rs = new RecipeStorage(rows);
			System.Windows.Forms.Clipboard.SetDataObject(rs);
		}

		public void Paste_Record()
		{
			System.Windows.Forms.IDataObject dataObject = System.Windows.Forms.Clipboard.GetDataObject();
			if (dataObject == null) return;
			if (!dataObject.GetDataPresent(typeof(RecipeStorage))) return;
			RecipeStorage rs = (RecipeStorage)dataObject.GetData(typeof(RecipeStorage));
			// Only clipboard data of Type 1 is accepted. The rows are created from _table so they
			// match its columns, nothing is added if rs.Create throws, and unlike columns there is
			// no count limit.
			if (rs.Type != 1) return;
			DataRow[] rows = new DataRow[rs.Count];
			RecipeRow[] rws = null;
			for(int i=0;i<rows.Length;i++)
				rows[i] = _table.NewRow();
			try
			{
				rws = rs.Create(rows);
			}
			catch
			{
				return;
			}
			for(int i=0;i<rws.Length;i++)
			{
				_rows.Add(rws[i]);
				_table.Rows.Add(rows[i]);
			}
			OnRowChanged(RecipeActionType.Row_Add,rws);
		}


		public void Dispose()
		{
			_table.Dispose();
			_columns.Clear();
		}

		/// <summary>
		/// Empties the wrappers, the data and the columns first. It then reads in the order
		/// SaveToStream writes: the discarded leading integer, name, caption count and captions,
		/// comment, columns, and rows.
		/// </summary>
		public void LoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			int count=0;
			_rows.Clear();
			_columns.Clear();
			_table.Clear();
			_table.Columns.Clear();
			reader.ReadInt32();
			Name = reader.ReadString();
			count = reader.ReadInt32();
			_caption = new string [count];
			for(int n = 0;n < Caption.Length;n++)
			{
				Caption[n] = reader.ReadString();
			}
			Comment = reader.ReadString();
			count = reader.ReadInt32();

			for(int n=0;n<count;n++)
			{
				// Each DataColumn is typed decimal and filled by RecipeColumn.LoadFromStream
				// before it joins _table.
				DataColumn column = new DataColumn();
				column.DataType = typeof(decimal);
				RecipeColumn rsColumn = new RecipeColumn(column);
				rsColumn.LoadFromStream(reader,args);
				_columns.Add(rsColumn);
				_table.Columns.Add(column);
			}
			count = reader.ReadInt32();
			for(int n=0;n<count;n++)
			{
				// Rows are read after all columns because RecipeRow.LoadFromStream matches cells
				// by column name in _table.
				DataRow dataRow = _table.NewRow();
				RecipeRow row = new RecipeRow(dataRow);
				row.LoadFromStream(reader,args);
				_table.Rows.Add(dataRow);
				_rows.Add(row);
			}
		}

		public void SaveToStream(PersistentWriter writer,PersistentArgs args)
		{
			writer.Write(COLUMN_MAX);
			writer.Write(Name);
			writer.Write(Caption.Length);
			for(int n = 0; n < Caption.Length; n++)
			{
				// Null captions are saved as empty strings, so every caption is non-null after a
				// load.
				if(Caption[n] == null)
					writer.Write("");
				else
					writer.Write(Caption[n]);
			}
			writer.Write(Comment);
			writer.Write(_columns.Count);
			foreach(RecipeColumn col in _columns)
			{
				col.SaveToStream(writer,args);
			}
			writer.Write(_rows.Count);
			foreach(RecipeRow row in _rows)
			{
				row.SaveToStream(writer,args);
			}
		}
	}
}
