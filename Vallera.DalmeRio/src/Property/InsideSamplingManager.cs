/*
 * Keeps the rows of a sampling-column grid in an in-memory DataTable whose four columns all hold
 * strings: Index, SerialNo, Name and ColumnType. Each add, insert or update copies a
 * SamplingColumnStructure's index, its title text in the language chosen through SetLangIndex, and
 * a type label looked up by its FieldType. Updates locate rows by Index through a primary key that
 * exists only while the lookup runs, and RefreashSerialNo renumbers rows by their position.
 * AddNewData instead collects GridStructure entries in a separate list exposed through
 * GetArrayList.
 */
#region Using directives
using System;
using System.Collections;
using System.Data;
using System.Resources;
				
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;

#endregion
namespace Vallera.DalmeRio.Property{
	/// <summary>
	/// InsideSamplingManager
  /// </summary>
  public class InsideSamplingManager {
  	#region Attribute
  	private DataSet _ds;
  	private DataTable _table;
    /// <summary>
    /// Selects which entry of TitleRow.Text becomes the row name, and stays 0 until SetLangIndex is
    /// assigned.
    /// </summary>
    private int _LangIndex;
  	private ArrayList _array;
    /// <summary>
    /// Indexed by the integer value of FieldType, so only values 0 to 2 map to a label.
    /// RedrawAllContent overwrites these defaults with localized strings.
    /// </summary>
    private string[] _ColumnTypeName={"Date","Time","Simpling Data"};
    #endregion
  	#region Property
    /// <summary>
    /// GetArrayList
    /// </summary>
    public ArrayList GetArrayList{
        get{return _array;}
    }
    #endregion
   #region Init
        /// <summary>
        /// constructor
        /// </summary>
        public InsideSamplingManager()
        {
            _ds=new DataSet("SamplingViewManager");
            _table=_ds.Tables.Add("SamplingViewTable");
            _table.Columns.Add("Index",typeof(string));
            _table.Columns.Add("SerialNo",typeof(string));
            _table.Columns.Add("Name",typeof(string));
            _table.Columns.Add("ColumnType",typeof(string));
            _array=new ArrayList();
        }
    #endregion

  	#region Property
    /// <summary>
    /// GetDataSet
    /// </summary>
    public DataSet GetDataSet{
        get{return _ds;}
    }
    /// <summary>
    /// GetTableName
    /// </summary>
    public string GetTableName{
        get{return _table.TableName;}
    }
    /// <summary>
    /// SetLangIndex
    /// </summary>
    public int SetLangIndex
    {
      set{this._LangIndex=value;}
    }
    #endregion

    #region Method

    /// <summary>
    /// Writes to the list rather than the table, so entries added here do not appear in GetDataSet.
    /// </summary>
    public void AddNewData(SamplingColumnStructure source,int SerialNo)
    {
      GridStructure NewGridData=new GridStructure();
      NewGridData.Index=source.Index;
      NewGridData.SerialNo=SerialNo;
      NewGridData.TitleName=source.TitleRow.Text[this._LangIndex];
      NewGridData.ColumnFormat=_ColumnTypeName[(int)source.FieldType];

      this._array.Add(NewGridData);
    }
    /// <summary>
    /// GetColumnName
    /// </summary>
    /// <param name="ColumnIndex">int</param>
    /// <returns>string</returns>
    public string GetColumnName(int ColumnIndex)
    {
        return this._table.Columns[ColumnIndex].ColumnName;
    }
    /// <summary>
    /// ClearTableRow
    /// </summary>
    public void ClearTableRow(){this._table.Rows.Clear();}
    /// <summary>
    /// AddData
    /// </summary>
    /// <param name="source">SamplingColumnStructure</param>
    /// <param name="SerialNo">int</param>
    public void AddData(SamplingColumnStructure source,int SerialNo)
    {
        DataRow NewRow=this._table.NewRow();
        NewRow["Index"]=source.Index.ToString();
        NewRow["SerialNo"]=SerialNo.ToString();
        NewRow["Name"]=source.TitleRow.Text[this._LangIndex];
        NewRow["ColumnType"]=this._ColumnTypeName[(int)source.FieldType];
        this._table.Rows.Add(NewRow);
    }
    /// <summary>
    /// InsertData
    /// </summary>
    /// <param name="source">SamplingColumnStructure</param>
    /// <param name="InsertIndex">int</param>
    public void InsertData(SamplingColumnStructure source,int InsertIndex)
    {
        // SerialNo receives the zero-based insert position, so inserting at 0 stores "0" until
        // RefreashSerialNo renumbers the rows.
        DataRow NewRow=this._table.NewRow();
        NewRow["Index"]=source.Index.ToString();
        NewRow["SerialNo"]=InsertIndex.ToString();
        NewRow["Name"]=source.TitleRow.Text[this._LangIndex];
        NewRow["ColumnType"]=this._ColumnTypeName[(int)source.FieldType];
        this._table.Rows.InsertAt(NewRow,InsertIndex);
    }
    /// <summary>
    /// UpdataData
    /// </summary>
    /// <param name="source">SamplingColumnStructure</param>
    public void UpdataData(SamplingColumnStructure source)
    {
        // Setting the key requires every Index value to be unique, since DataTable rejects a key
        // over duplicate values. The key is dropped again on both exit paths, so later adds and
        // inserts run without a uniqueness constraint.
        this._table.PrimaryKey=new DataColumn[]{this._table.Columns["Index"]};
        // Find compares against the string form because the Index column is typed string. When
        // there is no match, the table is left unchanged.
        DataRow UpdataRow=this._table.Rows.Find(source.Index.ToString());
        if (UpdataRow==null)
        {
            this._table.PrimaryKey=null;
            return;
        }

        UpdataRow["Index"] = source.Index.ToString();
        UpdataRow["Name"] = source.TitleRow.Text[this._LangIndex];
        UpdataRow["ColumnType"] = _ColumnTypeName[(int)source.FieldType];

        this._table.PrimaryKey=null;
    }
    /// <summary>
    /// UpdataData
    /// </summary>
    /// <param name="source">SamplingColumnStructure</param>
    /// <param name="SerialNo">int</param>
    public void UpdataData(SamplingColumnStructure source,int SerialNo)
    {
        // Uses the same temporary-key lookup as the single-argument overload, but changes only
        // SerialNo.
        this._table.PrimaryKey=new DataColumn[]{this._table.Columns["Index"]};
        DataRow UpdataRow=this._table.Rows.Find(source.Index.ToString());
        if (UpdataRow==null)
        {
            this._table.PrimaryKey=null;
            return;
        }
        UpdataRow["SerialNo"]=SerialNo.ToString();
        this._table.PrimaryKey=null;

    }
    /// <summary>
    /// RefreashSerialNo
    /// </summary>
    public void RefreashSerialNo()
    {

        // Numbering follows the current row order and starts at 1, so three rows get "1", "2" and
        // "3" whatever their previous values.
        int SerialInt=1;
        foreach(DataRow DbRow in _table.Rows)
        {
             DbRow["SerialNo"]=SerialInt.ToString();
             SerialInt=SerialInt+1;
        }
    }
    /// <summary>
    /// Reads the keys "ColumnType0" through "ColumnType2" from the given manager. Rows already in
    /// the table keep their old labels until they are re-added or updated.
    /// </summary>
    public void RedrawAllContent(ResourceManager Manager)
    {
        for (int x = 0; x < _ColumnTypeName.Length; x++)
        {
            string strType = "ColumnType" + x.ToString();
            _ColumnTypeName[x]=Manager.GetString(strType);
        }
    }


    #endregion

	}
}
