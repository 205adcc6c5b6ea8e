/*
 * Static lookup of localized strings through one shared ResourceManager, which must be set before
 * GetString is called.
 */
using System.Resources;

namespace Vallera.DalmeRio {
	/// <summary>
	/// 由於并不确定以后是否需要改变本地语言，因此将所有字符串资源放置于本地配置文档中
	/// </summary>
	public class GlobalMessage {

		private static ResourceManager _rm;

		private GlobalMessage() {
		}
		public static string GetString(string id) {
			return _rm.GetString(id);
		}
		public static void SetResourceManager(ResourceManager rm) {
			if (_rm == rm)
				return;
			if(_rm != null)
				_rm.ReleaseAllResources();
			_rm = rm;
		}
	}
}
