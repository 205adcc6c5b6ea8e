using System.Collections;

namespace Vallera.DalmeRio {
	/// <summary>
	/// 關聯管理員
	/// <remarks>互相關聯的元件之間資料同步管理</remarks>
	/// 創建:<code>2005/07/04</code>
	/// </summary>
	public class CorelationManager {
		/// <summary>表格</summary>
		private Hashtable _table = new Hashtable();

		public CorelationManager() {
		}

		/// <summary>建立一個關聯類別</summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        /// <returns>關聯類別</returns>
		public Corelation CreateCorelation(object key,object value) {
			Corelation vl = new Corelation();
			_table.Add(key,vl);
			vl.Value = value;
			return vl;
		}

        /// <summary>取得關聯類別</summary>
        /// <param name="key">Key</param>
        /// <returns>關聯類別</returns>
		public Corelation GetCorelation(object key) {
			if(_table.ContainsKey(key)) {
				return (Corelation)_table[key];
			}
			return null;
		}

        /// <summary>設定特定的關聯物件的Value</summary>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
		public void SetCorelationValue(object key,object value) {
			// An unknown key returns null here, and the next line then throws
			// NullReferenceException.
			Corelation vl = this.GetCorelation(key);
			vl.Value = value;
		}
	}
}
