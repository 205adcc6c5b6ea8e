using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Resources;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// 語系資源服務
	/// <remarks>從語系模組(Resource\語系\*.dll)的內嵌資源建立ResourceManager</remarks>
	/// </summary>
	public class ResourceService : AbstractService, IResourceService
	{
		private string _rootNamespace = "";
		private string _language = "";
		/// <summary>Loaded language modules, searched in load order.</summary>
		private ArrayList _modules = new ArrayList();
		/// <summary>ResourceManagers handed out by GetResourceManager, by path.</summary>
		private Hashtable _managers = new Hashtable();

		public event EventHandler LanguageChanged;

		public ResourceService()
		{
		}

		/// <summary>Prefix of every resource name, e.g. "Resource" gives "Resource.CommonText".</summary>
		public string RootNamespace
		{
			get { return _rootNamespace; }
			set { _rootNamespace = value; }
		}

		/// <summary>Language id (ENG, CHT, ...); a new value raises LanguageChanged.</summary>
		public string Language
		{
			get { return _language; }
			set
			{
				if (_language == value) return;
				_language = value;
				if (LanguageChanged != null) LanguageChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Replaces the loaded modules with the given assembly file, if it exists.</summary>
		public void LoadModule(string path)
		{
			_modules.Clear();
			_managers.Clear();
			if (File.Exists(path))
				_modules.Add(Assembly.LoadFile(Path.GetFullPath(path)));
		}

		/// <summary>Replaces the loaded modules with every .dll in the folder, if it exists.</summary>
		public void LoadModulePath(string path)
		{
			_modules.Clear();
			_managers.Clear();
			if (!Directory.Exists(path)) return;
			foreach (string file in Directory.GetFiles(path, "*.dll"))
				_modules.Add(Assembly.LoadFile(Path.GetFullPath(file)));
		}

		private string GetFullName(string path)
		{
			if (_rootNamespace == null || _rootNamespace == "") return path;
			return _rootNamespace + "." + path;
		}

		/// <summary>
		/// A new ResourceManager for RootNamespace.path, on the module that holds that resource set
		/// (or the first module, or the entry assembly when no module is loaded).
		/// </summary>
		public ResourceManager CreateResourceManager(string path)
		{
			string name = GetFullName(path);
			foreach (Assembly asm in _modules)
			{
				if (asm.GetManifestResourceInfo(name + ".resources") != null)
					return new ResourceManager(name, asm);
			}
			Assembly owner = _modules.Count > 0 ? (Assembly)_modules[0] : Assembly.GetEntryAssembly();
			if (owner == null) owner = typeof(ResourceService).Assembly;
			return new ResourceManager(name, owner);
		}

		/// <summary>Like CreateResourceManager, but one shared instance per path until the modules change.</summary>
		public ResourceManager GetResourceManager(string path)
		{
			ResourceManager rm = (ResourceManager)_managers[path];
			if (rm == null)
			{
				rm = CreateResourceManager(path);
				_managers[path] = rm;
			}
			return rm;
		}

		/// <summary>The manifest resource RootNamespace.path from the loaded modules; null if none holds it.</summary>
		public Stream GetManifestResourceStream(string path)
		{
			string name = GetFullName(path);
			foreach (Assembly asm in _modules)
			{
				Stream s = asm.GetManifestResourceStream(name);
				if (s != null) return s;
			}
			return null;
		}
	}
}
