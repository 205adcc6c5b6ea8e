/*
 * Static registry of the application's services, kept both by string key and in insertion order.
 * Initialize creates the services and registers them with AddService. InitializeServiceSubsystem
 * then calls InitializService on each one in that order, and UnloadAllService calls UnloadService
 * the same way. The typed properties look a service up by key on first use and cache it. They give
 * null until the service is registered, and a null result is looked up again on the next read.
 */
using System;
using System.Collections;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// 服務管理者
	/// </summary>
	public class ServiceManager
	{		
		/// <summary>
		/// Keeps registration order, which sets the order of initialization and unloading.
		/// </summary>
		private static ArrayList _serviceList = new ArrayList();
		private static Hashtable _hastTable = new Hashtable();

		#region Service快取(serviceCache)
		private static WorkbenchService _ws=null;

		public static WorkbenchService WorkbenchService
		{
			get
			{
				if(_ws == null) _ws = (WorkbenchService)_hastTable["WorkbenchService"];
				return _ws;
			}
		}		

		private static PropertyService _propertyService = null;

		public static PropertyService PropertyService
		{
			get
			{
				if(_propertyService == null) _propertyService = (PropertyService) _hastTable[ "PropertyService" ];
				return _propertyService;
			}
		}

		private static ResourceService _resourceService=null;

		public static ResourceService ResourceService
		{
			get
			{
				if(_resourceService == null)_resourceService = (ResourceService)_hastTable[ "ResourceService" ];
				return _resourceService;
			}
		}
		
		private static ProjectService _projectService=null;

		public static ProjectService ProjectService
		{
			get
			{
				if( _projectService == null)_projectService = (ProjectService)_hastTable[ "ProjectService" ];
				return _projectService;
			}
		}

		private static ActionService _actionService=null;

		public static ActionService ActionService
		{
			get
			{
				if(_actionService == null)_actionService = (ActionService)_hastTable[ "ActionService" ];
				return _actionService;
			}
		}

		private static ComponentService _componentService=null;

		public static ComponentService ComponentService
		{
			get
			{
				if(_componentService == null)_componentService = (ComponentService)_hastTable[ "ComponentService" ];
				return _componentService;
			}
		}
		#endregion

		/// <summary>Keys under which Initialize registers the services.</summary>
		public class Services
		{
			public const string WorkbenchService = "WorkbenchService";
			public const string PropertyService = "PropertyService";
		}

		private ServiceManager()
		{
		}
		
		public static void Initialize()
		{
			//初始化各個服務
			WorkbenchService wbs = new WorkbenchService();

			PropertyService propertyService= new PropertyService();

			ActionService actionService = new ActionService();

			ResourceService rs = new ResourceService();

			ComponentService cs = new ComponentService();
            FontService              fs = new FontService();
			ToolBoxServiceEx         tsex = new ToolBoxServiceEx();

			//Insert 所有serviceList
			AddService(ProjectService.Projects , "ProjectService");  
			AddService(wbs , "WorkbenchService");		
			AddService(rs , "ResourceService");
			AddService(propertyService , "PropertyService");
			AddService(actionService , "ActionService");
			AddService(cs , "ComponentService");
            AddService(fs,"FontService");
			// ToolBoxServiceEx is registered under the key ToolBoxService, so lookups must use
			// that key.
			AddService(tsex , "ToolBoxService");			
		}

        /// <summary>
        /// 增加服務
        /// </summary>
        /// <param name="service">The service.</param>
        /// <param name="key">The key.</param>
		public static void AddService(IService service , string key)
		{
			// A repeated key throws before anything is stored, so the list and the table stay in
			// step.
			if(_hastTable.Contains(key))
				throw new Exception("指定重覆的Key!");
			_hastTable.Add( key , service );
			_serviceList.Add( service );
		}

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
		public static IService GetService(string key)
		{
			// The Hashtable indexer returns null for an unknown key, so callers get null rather
			// than an exception.
			IService serv = (IService)_hastTable[key];
			if(serv != null)return serv;
			return null;
		}

		private static event EventHandler Initialed;

        /// <summary>
        /// Initializes the service subsystem.
        /// </summary>
		public static void InitializeServiceSubsystem()
		{
			if(Initialed != null) Initialed(null , new EventArgs());

			foreach(IService service in _serviceList)
			{
				// Only services already in _serviceList are initialized, so Initialize must run
				// first or nothing happens here.
				service.InitializService();
			}
		}

        /// <summary>
        /// Unloads the all service.
        /// </summary>
		public static void UnloadAllService()
		{
			foreach(IService service in _serviceList)
			{
				service.UnloadService();
			}
		}

	}
}
