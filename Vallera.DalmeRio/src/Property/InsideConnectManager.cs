/*
 * Keeps one DataTable of connection rows (index, serial number, name and column type) for display
 * through IInsideManager. Rows are built from ConnectColumnStructure objects. The name is taken
 * for the language chosen with SetLangIndex and the type text from _ColumnType, so the language
 * index and the texts must be set before rows are inserted or updated.
 */
using System;
using System.Data;
using System.Resources;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Property
{
	public class InsideConnectManager : IInsideManager
	{
		private DataSet _ds;
		private DataTable _table;
		private int _LangIndex;
		/// <summary>
		/// Type texts indexed by a row's DataIndex; RedrawAllContent replaces them with localized
		/// strings, but rows already in the table keep the text they were given.
		/// </summary>
		private string []_ColumnType = new string[]{"項次","連線名稱","通訊埠名稱","連線狀態"};

		public InsideConnectManager()
		{
			_ds = new DataSet("ConnectManager");
			_table = _ds.Tables.Add("ConnectTable");
			_table.Columns.Add("Index",typeof(string));
			_table.Columns.Add("SerialNo",typeof(int));
			_table.Columns.Add("Name",typeof(string));
			_table.Columns.Add("ColumnType",typeof(string));
		}


		#region 實作IInsideManager

		///<summary>取得ConnectManager所使用的DataSet變數</summary>
		public DataSet GetDataSet
		{
			get{return _ds;}
		}

		///<summary>取得ConnectManager所使用的DataTable名稱</summary>
		public string GetTableName
		{
			get{return _table.TableName;}
		}	

        ///<summary>Updata Language Index</summary>
		public int SetLangIndex
		{
			set{_LangIndex = value;}
		}

		///<summary>Get My Column</summary>
		public string GetColumnName(int ColumnIndex)
		{
			return _table.Columns[ColumnIndex].ColumnName;
		}

		///<summary>清除DataTable中所有的資料</summary>
		public void ClearTableRow()
		{
			_table.Rows.Clear();
		}

		///<summary>將傳入的Object該列數據資料值轉成DtatRow資料型別</summary>
		public void InsertData(object InsertData)
		{
			ConnectColumnStructure cols_Data = (ConnectColumnStructure)InsertData;

			DataRow dr = _table.NewRow();
			dr["Index"] = cols_Data.Index.ToString();			
			dr["SerialNo"] = cols_Data.SerialNo;
			dr["Name"] = cols_Data.ColumnName.Text[_LangIndex];
			dr["ColumnType"] = _ColumnType[(int)cols_Data.DataIndex];
			_table.Rows.Add(dr);
		}
		
		///<summary>將傳入的Object該列數據資料值轉成DtatRow資料型別</summary>
		public void UpdataData(object UpdataData)
		{
			ConnectColumnStructure cols_Data = (ConnectColumnStructure)UpdataData;
			
			// Makes Index the key for Find, which requires the Index values in the table to be
			// unique; an index that is not found leaves the table unchanged.
			_table.PrimaryKey = new DataColumn[]{_table.Columns["Index"]};
			DataRow dr = _table.Rows.Find(cols_Data.Index.ToString());
			
			if(dr == null)   return;

			dr["Index"] = cols_Data.Index.ToString();			
			dr["SerialNo"] = cols_Data.SerialNo;
			dr["Name"] = cols_Data.ColumnName.Text[_LangIndex];
			dr["ColumnType"] = _ColumnType[(int)cols_Data.DataIndex];
		}

        ///<summary>重新整理所有項次</summary>
		public void RefreashSerialNo()
		{
			// Numbers rows from 1 in their current order, so after the second of three rows is
			// removed, the others become 1 and 2.
			int i=1;
			foreach(DataRow dr in _table.Rows)
			{
				dr["SerialNo"] = i;
				i++;
			}
		}

		///<summary>重畫語言UI的內容</summary>
		public void RedrawAllContent(ResourceManager Manager)
		{
			// Reads the keys TypeItem0 to TypeItem3, one for each entry.
			for(int i=0; i < _ColumnType.Length; i++)
			{
                string resText = String.Format("TypeItem{0}",i.ToString());
                _ColumnType[i] = Manager.GetString(resText);
			}
		}

		#endregion
	}
}
