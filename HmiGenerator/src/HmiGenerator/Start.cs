/*
 * Starts the designer application and tears it down afterwards. Main reads an embedded XML config,
 * then may show a splash form depending on its ShowStartLogo flag. It then registers and starts
 * the named services, restores saved properties from Config.dat, and loads definitions, language
 * resources, menu actions, libraries, the toolbox and the component registry. Only then does it
 * run the main form. After the form closes, it saves properties and the template log and unloads
 * every service. The steps must run in this order because later steps look up services by name and
 * cast them to concrete types.
 */
using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Service;

namespace HmiGenerator
{
	/// <summary>
	/// HmiGenerator Main。
	/// </summary>
	public class Start
	{
		/// <summary>
		/// Prefix for manifest resource names; the config is looked up as this prefix plus
		/// "AppConfig.xml".
		/// </summary>
		private const string ConfigPath = "HmiGenerator.Resource.Vallera.";
		/// <summary>
		/// Holds the process arguments; assigned only after all initialization, just before the
		/// main form is constructed.
		/// </summary>
		public static string[] CommandLines;
		/// <summary>
		/// Splash form; stays null when ShowStartLogo is false, and is reset to null once closed.
		/// </summary>
		public static LoadingForm _loadForm = null;


		public Start()
		{
		}

		/// <summary>
		/// Must run before anything reads AppConfigService.Properties, since Main checks
		/// ShowStartLogo right after it.
		/// </summary>
		private static void LoadVersionConfig()
		{
			System.IO.Stream st = typeof(Start).Assembly.GetManifestResourceStream(ConfigPath + "AppConfig.xml");

			AppConfigService.LoadFromXml(st);
		}

		[STAThread]
		static void Main(string[] args)
		{
			_loadForm = null;

			LoadVersionConfig();

			// The cast unboxes, so the ShowStartLogo property must hold a bool.
			if ((bool)AppConfigService.Properties["ShowStartLogo"])
			{
				_loadForm = new LoadingForm();
				_loadForm.MessageText = "Loading...";
				_loadForm.Show();

				// Lets the splash paint before the long initialization blocks the UI thread.
				Application.DoEvents();
			}

			// InitialService must come first: Initial fetches GraphTemplateService,
			// ResourceService and others by name and casts them.
			InitialService();
			Initial();

			CommandLines = args;
			NewMainForm mainForm = new NewMainForm();

			// The splash closes after the main form is constructed but before its Initial call and
			// message loop.
			if (_loadForm != null)
			{
				_loadForm.Close();
				_loadForm = null;
			}

			mainForm.Initial();
			Application.Run(mainForm);

			// Reached only after Application.Run returns, once the main form has closed.
			Deinitial();
		}

		static private void InitialService()
		{
			ServiceManager.Initialize();

			// This instance is registered under "GraphTemplateService", and Initial and Deinitial
			// fetch the same one back by that name.
			Vallera.DalmeRio.GraphTemplate.GraphTemplateService gts = new Vallera.DalmeRio.GraphTemplate.GraphTemplateService();

			// The controller and HMI singletons are cast to IService so they can be registered by
			// name alongside the other services.
			ServiceManager.AddService((IService)ControllerManager.Controller, "ControllerManager");
			ServiceManager.AddService((IService)HmiManager.Hmi,				  "HmiManager");
			ServiceManager.AddService(new LibraryService(),		 "LibraryService");
			ServiceManager.AddService(gts,						 "GraphTemplateService");


			ServiceManager.InitializeServiceSubsystem();

			// Runs after the subsystem is initialized so PropertyService exists; the language
			// handler is attached only after the saved values are loaded.
			InitialAppProperty();

			ServiceManager.PropertyService.PropertyChanged += new PropertyChangingEventHandler(UiLangChanged);
		}

		private static void Initial()
		{
			Vallera.DalmeRio.GraphTemplate.GraphTemplateService gts	= (Vallera.DalmeRio.GraphTemplate.GraphTemplateService)ServiceManager.GetService("GraphTemplateService");
			IResourceService rs			= (IResourceService)ServiceManager.GetService("ResourceService");

			// The language ID picks both the resource folder Resource\<langID> and the active
			// localizer.
			string langID = ServiceManager.WorkbenchService.UiLanguage;

			WorkbenchService ws			= (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			// The controller and HMI definitions come from embedded XML before the resource
			// services are set up.
			ControllerManager.Controller.LoadFromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("HmiGenerator.Resource.PLC.xml"));
			HmiManager.Hmi.LoadFromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("HmiGenerator.Resource.Vallera.HMI.xml"));
			
			//Load Resource
			// Languages Resource

			rs.RootNamespace = "Resource";
			rs.Language = langID;
			// Loads the folder for the current language; UiLangChanged later reloads Resource.dll
			// from the same folder.
			rs.LoadModulePath(Application.StartupPath + "\\Resource\\" + langID);

			CommonString.SetResourceManager(rs.CreateResourceManager("CommonText"));
			GlobalMessage.SetResourceManager(rs.CreateResourceManager("MessageText"));
			Localizer.Active = new ResLocalizer(langID);

			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("HmiGenerator.MenuAction.xml");
			actionService.LoadActionList(stream);
			stream.Close();

            {
                // The System library is added only when SysLib.lib exists; it is marked locked and
                // saved before loading.
                LibraryService ls   = (LibraryService)ServiceManager.GetService("LibraryService");
			    PartLibrary    pl;

			    // 系統 Library
			    if (System.IO.File.Exists(Application.StartupPath + "\\SysLib.lib"))
			    {
				    pl = new PartLibrary();
				    pl.Name = "System";
				    pl.SourceFile = Application.StartupPath + "\\SysLib.lib";
				    pl.Lock = true;
				    pl.Saved = true;
				    pl.LoadFromSourceFile();

				    ls.Add_Library(pl);
			    }

			    string[] libraryFiles;

			    // Load 使用者 Library
			    {
				    // The Library folder must exist beside the executable, since GetFiles throws
				    // otherwise; the extension test is case-insensitive, so "Pumps.GTL" loads too.
				    libraryFiles = System.IO.Directory.GetFiles(Application.StartupPath + "\\Library");

				    for (int x = 0; x < libraryFiles.Length; x++)
				    {
					    if (System.IO.Path.GetExtension(libraryFiles[x]).ToLower() == ".gtl")
						    gts.LoadLibrary(libraryFiles[x]);
				    }
			    }

			    // Load Log
			    if (System.IO.File.Exists(Application.StartupPath + "\\Template.log"))
				    gts.Log_LoadFromFile(Application.StartupPath + "\\Template.log");
            }

			{
                ToolBoxServiceEx toolbox    = (ToolBoxServiceEx)ServiceManager.GetService("ToolBoxService");
				Stream			 xmlStream  = Assembly.GetExecutingAssembly().GetManifestResourceStream("HmiGenerator.Resource.ToolBox.xml");
				toolbox.LoadFromXml(xmlStream);
				xmlStream.Close();

			    //Component 註冊清單
			    {
				    ComponentService cs = (ComponentService)ServiceManager.GetService("ComponentService");
				    xmlStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("HmiGenerator.Resource.ClassRegister.xml");
				    cs.LoadFromXml(xmlStream);
				    xmlStream.Close();

					// Redrawn after the component registry is loaded, so the error-code views see
					// the registered classes.
					ErrorCodeManager.GetErrorCodeManager.RedrawAllContent();
			    }
			}
		}

		/// <summary>
		/// FileMode.Create truncates Config.dat, so each exit replaces the previous settings;
		/// saving happens before the services are unloaded.
		/// </summary>
		static private void Deinitial()
		{
			// Save Config
			PropertyService ps = ServiceManager.PropertyService;
			Stream	fs = new FileStream(Application.StartupPath+ "\\Config.dat", FileMode.Create,FileAccess.ReadWrite);

			ps.SaveToStream(fs);
			fs.Close();


			// Save Graph Template Log

			Vallera.DalmeRio.GraphTemplate.GraphTemplateService gts = (Vallera.DalmeRio.GraphTemplate.GraphTemplateService)ServiceManager.GetService("GraphTemplateService");
			// Written here and read back by Initial at the next start if present.
			gts.Log_SaveToFile(Application.StartupPath+ "\\Template.log");


			// Release Service System

			ServiceManager.UnloadAllService();
		}

		static private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			ServiceManager.UnloadAllService();
		}

		static private void InitialAppProperty()
		{
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");

			// Load Config
			if (System.IO.File.Exists(Application.StartupPath + "\\Config.dat"))
			{
				Stream	fs = new FileStream(Application.StartupPath + "\\Config.dat", FileMode.Open,FileAccess.Read);
				ps.LoadFromStream(fs);
				fs.Close();
			}
		}

		/// <summary>
		/// Reacts to two keys only. UiLanguage reloads the string resources and localizer for the
		/// new language and redraws; SystemFontName only tells the workbench to refresh. Every
		/// other key is ignored.
		/// </summary>
		private static void UiLangChanged(object sender, string key, object value)
		{
			if (key == "UiLanguage")
			{
				WorkbenchService ws			= (WorkbenchService)ServiceManager.GetService("WorkbenchService");
				IResourceService rs			= (IResourceService)ServiceManager.GetService("ResourceService");

				string langID = ServiceManager.WorkbenchService.UiLanguage;

				rs.RootNamespace = "Resource";
				rs.Language = langID;
				rs.LoadModule(Application.StartupPath + "\\Resource\\" + langID+ "\\Resource.dll");

				CommonString.SetResourceManager(rs.CreateResourceManager("CommonText"));
				GlobalMessage.SetResourceManager(rs.CreateResourceManager("MessageText"));
				Localizer.Active = new ResLocalizer(langID);

				ws.RedrawAllContent();
				ErrorCodeManager.GetErrorCodeManager.RedrawAllContent();
			}
			else
			if (key == "SystemFontName")
			{
				WorkbenchService ws			= (WorkbenchService)ServiceManager.GetService("WorkbenchService");
				ws.OnLanguageChanged();
			}
		}

		/// <summary>
		/// Closes the splash once, then disables and disposes the timer that raised the tick.
		/// </summary>
		private static void timer_Tick(object sender, EventArgs e)
		{
			if (_loadForm != null)
			{
				_loadForm.Close();
				_loadForm = null;
				((Timer)sender).Enabled = false;
				((Timer)sender).Dispose();
			}
		}
	}
}
