/*
 * Carries the settings for one serialization pass: the project, whether resources are written, and
 * an ImagePersistent created new for each context.
 */
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component {
	public class SerializeContext {
		private bool _serializeResource;
		private IProject _project;
		private ImagePersistent _ip;

		public bool SerializeResource {
			get { return _serializeResource; }
		}
		public IProject Project {
			get { return _project; }
		}
		
		public ImagePersistent ImagePersistent {
			get { return _ip; }
		}

		public SerializeContext(IProject project,bool serializeResource) {
			_project = project;
			_serializeResource = serializeResource;
			_ip = new ImagePersistent();
		}
	}
}
