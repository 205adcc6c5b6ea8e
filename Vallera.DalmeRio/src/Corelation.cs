using System;

namespace Vallera.DalmeRio {
	/// <summary>
	/// 關聯物件
	/// <remarks>一個由CorelationManager管理、會通知變更的值</remarks>
	/// </summary>
	public class Corelation {
		private object _value;

		/// <summary>Raised with this Corelation as sender when Value is set.</summary>
		public event EventHandler ValueChanged;

		public Corelation() {
		}

		public object Value {
			get { return _value; }
			set {
				_value = value;
				if(ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}
	}
}
