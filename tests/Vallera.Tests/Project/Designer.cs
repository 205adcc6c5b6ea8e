using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Vallera.DalmeRio;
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
	/// The services the designer's Start registers, as far as projects, checkers and compilers use them,
	/// with the designer's data files, and a main window whose output pad keeps the messages.
	/// </summary>
	public static class Designer
	{
		public static readonly List<string> Messages = new List<string>();

		class Pad : Control, IOutputPad, IPadView
		{
			public string ID { get { return "OutputPad"; } }
			public Control ControlHandle { get { return this; } }
			public void RaiseLanguageChanged(string langID) { }
			public void ClearMessage() { Messages.Clear(); }
			public void Message(string text) { Messages.Add(text); }
			public void Message(IOutputMessage message) { Messages.Add(message.Text); }
		}

		class MainWindow : IMainWindow
		{
			Form _form = new Form();
			DockManager _dock = new DockManager();
			public Form FormHandle { get { return _form; } }
			public BarManager BarManager { get { return null; } }
			public DockManager DockManager { get { return _dock; } }
			public void SetMDIStyle() { }
			public void SetSDIStyle() { }
			public void ShowChildWindow(Form form) { }
			public void Initial() { }
		}

		static Stream Data(string name)
		{
			return File.OpenRead(Path.Combine(Application.StartupPath, name));
		}

		public static void Start()
		{
			if (ServiceManager.GetService("WorkbenchService") != null)
				return;
			AppConfigService.LoadFromXml(Data("AppConfig.xml"));
			WorkbenchService wbs = new WorkbenchService();
			ComponentService cs = new ComponentService();
			cs.LoadFromXml(Data("ClassRegister.xml"));
			ServiceManager.AddService(ProjectService.Projects, "ProjectService");
			ServiceManager.AddService(wbs, "WorkbenchService");
			ServiceManager.AddService(new ResourceService(), "ResourceService");
			ServiceManager.AddService(new PropertyService(), "PropertyService");
			ServiceManager.AddService(cs, "ComponentService");
			ServiceManager.AddService(new FontService(), "FontService");
			wbs.Attach(new MainWindow());
			wbs.PadViewManager.Add(new Pad());
		}

		/// <summary>A project as the new-project command and its wizard make it: the default panel, one screen.</summary>
		public static F7Project NewProject()
		{
			Start();
			HmiManager.Hmi.LoadFromStream(Data("HMI.xml"));
			if (ControllerManager.Controller[65286] == null)	// loaded once, as at the designer's start
				ControllerManager.Controller.LoadFromStream(Data("PLC.xml"));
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
