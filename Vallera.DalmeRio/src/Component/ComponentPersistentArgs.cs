/*
 * Argument bag passed through component saving and loading. It carries the DesignerHost plus its
 * own ImagePersistent and CorelationManager for each instance. Project and ScreenManager are
 * reached through the host and give null when the host or its project is missing. The
 * ExoprtResource flag is fixed at construction.
 */
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 儲存物件時用的參數
	/// </summary>
	public class ComponentPersistentArgs : PersistentArgs
	{
		public IProject Project
		{
			get 
			{
				if(_host!=null)return _host.Project;
				return null;
			}
		}

		public ScreenCollection ScreenManager
		{
			get 
			{
				if(this.Project != null)
					return this.Project.Screens; 
				return null;
			}
		}

		
		private DesignerHost _host = null;

		public DesignerHost Host
		{
			get { return _host; }
		}
		
		private ImagePersistent _imagePersistent = new ImagePersistent();

		public ImagePersistent ImagePersistent
		{
			get
			{
				return _imagePersistent;
			}
		}

		private bool _exoprtResource = false;

		public bool ExoprtResource
		{
			get
			{
				return _exoprtResource;
			}
		}

		private CorelationManager _corelationManager = new CorelationManager();

		public CorelationManager CorelationManager
		{
			get
			{
				return _corelationManager;
			}
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentPersistentArgs"/> class.
        /// </summary>		
        /// <param name="action">The action.</param>
        /// <param name="host">The host.</param>
		public ComponentPersistentArgs( PersistentAction action , DesignerHost host ) : base(action)
		{
			_host = host;
			// Only PersistentAction.Copy turns on resource export; every other action leaves it
			// false.
			if( action == PersistentAction.Copy )
				_exoprtResource = true;			
		}		
	}
}
