namespace Vallera.DalmeRio.Service {
	/// <summary>
	/// 服務抽象類別
	/// <remarks>建立管理服務、池塘服務、系統服務等二級類別的樣板</remarks>
	/// 創建:<code>2005/06/29</code>
	/// </summary>
	public abstract class AbstractService {
		/// <summary>建構子</summary>
		public AbstractService() {
		}
	}
}
