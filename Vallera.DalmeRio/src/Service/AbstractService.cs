using System;

namespace Vallera.DalmeRio.Service {
	/// <summary>
	/// 服務抽象類別
	/// <remarks>建立管理服務、池塘服務、系統服務等二級類別的樣板</remarks>
	/// 創建:<code>2005/06/29</code>
	/// </summary>
	public abstract class AbstractService : IService {
		private bool _initialized = false;

		/// <summary>建構子</summary>
		public AbstractService() {
		}

		public event EventHandler Initialize;
		public event EventHandler Unload;

		public bool IsInitialized() {
			return _initialized;
		}

		/// <summary>Marks the service started and raises Initialize; subclasses call base after their own setup.</summary>
		public virtual void InitializService() {
			_initialized = true;
			if(Initialize != null) Initialize(this, EventArgs.Empty);
		}

		/// <summary>Raises Unload and marks the service stopped.</summary>
		public virtual void UnloadService() {
			if(Unload != null) Unload(this, EventArgs.Empty);
			_initialized = false;
		}
	}
}
