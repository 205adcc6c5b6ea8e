using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using HmiGenerator;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.Tests
{
	/// <summary>
	/// The designer started by its own start code, as far as it runs inside the test runner: its services, data files,
	/// main window and pads.
	/// </summary>
	public static class Designer
	{
		static NewMainForm _mainForm;

		/// <summary>The lines of the main window's output pad; Clear empties the pad.</summary>
		public class OutputLines : List<string>
		{
			public new void Clear()
			{
				Pad<OutputView>("OutputPad").ClearMessage();
			}
		}

		public static OutputLines Messages
		{
			get
			{
				OutputLines lines = new OutputLines();
				foreach (ListViewItem item in ((ListView)Pad<OutputView>("OutputPad").Controls[0]).Items)
					lines.Add(item.SubItems[2].Text);
				return lines;
			}
		}

		public static NewMainForm MainForm
		{
			get { Start(); return _mainForm; }
		}

		/// <summary>A pad of the main window by its ID ("OutputPad", "SearchPad", ...).</summary>
		public static T Pad<T>(string id) where T : class
		{
			Start();
			return ServiceManager.WorkbenchService.PadViewManager.FindViewByID(id) as T;
		}

		static void Step(string name)
		{
			typeof(HmiGenerator.Start).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		/// <summary>
		/// The designer's start as far as it runs inside the test runner: Start's own steps before its Initial, then what
		/// Initial loads (data files, string tables, the actions of MenuAction.xml, which Initial looks up in the entry
		/// assembly, here the runner, so they are named by the designer's file; MenuActionTests runs Start.Main whole in a
		/// domain of its own), then the main window, which attaches itself to the workbench, with its own Initial.
		/// </summary>
		public static void Start()
		{
			if (_mainForm != null)
				return;
			// the program folder's font folder, as the designer's start command sets it
			if (Environment.GetEnvironmentVariable("windir") == null)
				Environment.SetEnvironmentVariable("windir", Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../bin/Windows")));
			Step("LoadVersionConfig");
			Step("InitialService");
			Assembly designer = typeof(HmiGenerator.Start).Assembly;
			ControllerManager.Controller.LoadFromStream(designer.GetManifestResourceStream("HmiGenerator.Resource.PLC.xml"));
			HmiManager.Hmi.LoadFromStream(designer.GetManifestResourceStream("HmiGenerator.Resource.Vallera.HMI.xml"));
			ResourceService rs = ServiceManager.ResourceService;
			rs.RootNamespace = "Resource";
			rs.Language = ServiceManager.WorkbenchService.UiLanguage;
			rs.LoadModulePath(Path.Combine(Application.StartupPath, "Resource", rs.Language));
			CommonString.SetResourceManager(rs.CreateResourceManager("CommonText"));
			GlobalMessage.SetResourceManager(rs.CreateResourceManager("MessageText"));
			ServiceManager.ComponentService.LoadFromXml(designer.GetManifestResourceStream("HmiGenerator.Resource.ClassRegister.xml"));
			XmlDocument menus = new XmlDocument();
			menus.Load(designer.GetManifestResourceStream("HmiGenerator.MenuAction.xml"));
			foreach (XmlElement a in menus.DocumentElement.SelectNodes("Action"))
				a.SetAttribute("dll", designer.Location);
			MemoryStream actions = new MemoryStream();
			menus.Save(actions);
			actions.Position = 0;
			ServiceManager.ActionService.LoadActionList(actions);
			HmiGenerator.Start.CommandLines = new string[0];
			_mainForm = new NewMainForm();
			_mainForm.Initial();
			// closed as the program's end closes it, before the runner's exit finalizes its controls in no set order
			AppDomain.CurrentDomain.ProcessExit += delegate { _mainForm.Dispose(); };
		}

		/// <summary>A project as the new-project command and its wizard make it: the default panel, one screen.</summary>
		public static F7Project NewProject()
		{
			Start();
			// the panel list as the designer's start loads it (DeviceListTests loads one of its own)
			HmiManager.Hmi.LoadFromStream(typeof(HmiGenerator.Start).Assembly.GetManifestResourceStream("HmiGenerator.Resource.Vallera.HMI.xml"));
			F7Project project = new F7Project();
			project.HmiDevice = HmiManager.Hmi.GetHmi(Convert.ToInt32((string)AppConfigService.Properties["DefaultHMI"], 16));
			project.Title = "Test";
			project.Settings.InitialScreen = 1;
			BaseScreen screen = project.CreateScreenInstance(ScreenTypes.BaseScreen);
			screen.Name = "Screen1";
			screen.PageCode = 1;
			screen.BackColor = Color.Black;
			project.Screens.Add(screen);
			FileItem item = new FileItem();
			item.Name = screen.Name;
			item.Value = screen;
			project.Folders.Root.Files.Add(item);
			foreach (IProject p in ProjectService.Projects.GetProject())
				ProjectService.Projects.RemoveProject(p);
			ProjectService.Projects.AddProject(project);
			return project;
		}

		/// <summary>A panel variable entered as the variable editor takes it: the address text read by the panel's controller.</summary>
		public static Variable AddVariable(F7Project project, string name, DataTypes type, string register)
		{
			IController c = (IController)ControllerManager.Controller[project.HmiDevice.ID];
			PlcAddress a = PlcAddress.Empty;
			if (!c.ConvertToPlcAddress(register, (int)type, 1, ref a))
				throw new ArgumentException(register);
			Variable v = new Variable();
			v.SetName(null, name);
			v.Type = a.DataType;
			v.Register = a.DeviceID;
			v.Address = a.Address;
			v.SubAddress = a.SubAddress;
			v.RegisterString = c.ConvertToString(a);
			((VariableManager)project.GetManager("VariableManager")).Add(v);
			return v;
		}

		/// <summary>
		/// The build actions, which enable and disable each other, in an action service of their own: the main window's is
		/// empty in the runner (see Start).
		/// </summary>
		public static ActionService BuildActions()
		{
			ActionService actions = new ActionService();
			actions.Actions.Add(new ActCompiler("ActCompiler"));
			actions.Actions.Add(new ActDownload("ActDownload"));
			actions.Actions.Add(new ActSimulate_Online("ActSimulate_Online"));
			actions.Actions.Add(new ActSimulate_Offline("ActSimulate_Offline"));
			return actions;
		}

		/// <summary>Runs the project checker and compiler as the Compiler command does; Output reads the files written.</summary>
		public static void Compile(F7Project project)
		{
			Messages.Clear();
			if (!new DataChecked_F7000().DataChecked(project) || !new Compiler_F7000().CompilerProject(project))
				throw new Exception("compile failed: " + string.Join("; ", Messages.ToArray()));
		}

		/// <summary>A string as the compilers write it: a byte count, then zero-padded UTF-16.</summary>
		public static string ReadText(BinaryReader r)
		{
			return Encoding.Unicode.GetString(r.ReadBytes(r.ReadInt32())).TrimEnd('\0');
		}

		public static BinaryReader Output(string file)
		{
			// the compiler's own path
			return new BinaryReader(new MemoryStream(File.ReadAllBytes(Application.StartupPath + "\\Output\\Project\\" + file)));
		}
	}
}
