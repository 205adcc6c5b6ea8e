using System.Data;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Resources;


namespace Vallera.DalmeRio
{
	/// <summary>
	/// IInsideManager 的摘要描述。
	/// </summary>
	public interface IInsideManager
	{
		/// <summary>
		/// 取得完整的設定值
		/// </summary>
        DataSet GetDataSet { get;}
        /// <summary>
        /// 取得所維持表單的Table Name
        /// </summary>
        string GetTableName { get; }
        /// <summary>
        /// 設定當下的語系
        /// </summary>
        int SetLangIndex { set; }
        /// <summary>
        /// 取得指定欄位名稱
        /// </summary>
        /// <param name="ColumnIndex"></param>
        /// <returns></returns>
        string GetColumnName(int ColumnIndex);
        /// <summary>
        /// 移除表格中所有資料
        /// </summary>
        void ClearTableRow();
        /// <summary>
        /// 插入一筆資料
        /// </summary>
        /// <param name="InsertData"></param>
        void InsertData(object InsertData);
        /// <summary>
        /// 更新資料
        /// </summary>
        /// <param name="UpdataData"></param>
        void UpdataData(object UpdataData);
        /// <summary>
        /// 每一筆序號(SerialNo)進行重新編號
        /// </summary>
        void RefreashSerialNo();
        /// <summary>
        /// 多國語化
        /// </summary>
        /// <param name="Manager"></param>
        void RedrawAllContent(ResourceManager Manager);
	}
}
