/*
 * Exposes one process-wide PropertyManager, which LoadFromXml fills from an XML stream.
 */
namespace Vallera.DalmeRio.Service {
	public class AppConfigService {
		private static PropertyManager _properties = new PropertyManager();
		private AppConfigService() {
		}
		public static PropertyManager Properties {
			get { return _properties; }
		}
		public static void LoadFromXml(System.IO.Stream stream) {
			_properties.LoadFromXml(stream);
		}
	}
}
