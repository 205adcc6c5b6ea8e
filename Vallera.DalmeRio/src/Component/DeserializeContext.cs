/*
 * Carries the shared state of one deserialization pass: the screen manager, the project, the
 * owning parent component, whether all resources are read, and the correlation manager, all set
 * directly by callers. Its ImagePersistent buffer is created once per context and cannot be
 * replaced.
 */
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component {
	/// <summary>
	/// 反序列化文脈
	/// <remarks>紀錄反序列化的過程參數</remarks>
	/// 創建:<code>2005/07/05</code>
	/// </summary>
	public class DeserializeContext {

        /// <summary>轉換緩衝區 </summary>
		private ImagePersistent _ip;
        /// <summary>畫面管理員</summary>
        public ScreenCollection ScreenManager;
        /// <summary>工專類別</summary>
		public IProject Project;
        /// <summary>所屬元件(一級)</summary>
		public BaseComponent Parent;
        /// <summary>是否要反序列化全部資源</summary>
        public bool DeserializeResource;
        /// <summary>關聯類別</summary>
        public CorelationManager CorelationManager;

        /// <summary>轉換緩衝區 </summary>
		public ImagePersistent ImagePersistent {  get { return  _ip;}}

        /// <summary>建構子</summary>
		public DeserializeContext() {
			_ip = new ImagePersistent();
		}
	}
}
