using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using HmiGenerator;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.DesignerProgram
{
	public class MenuActionTests
	{
		/// <summary>
		/// In the designer's domain: once its main window is up and the idle updates have run, notes what the menus show,
		/// then closes the window as the user does.
		/// </summary>
		static void LookThenClose()
		{
			Application.Idle += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form is NewMainForm && form.Visible && AppDomain.CurrentDomain.GetData("timer") == null)
					{
						Timer timer = new Timer();
						timer.Interval = 200;
						timer.Tick += delegate
						{
							timer.Stop();
							BarButtonItem save = (BarButtonItem)typeof(NewMainForm).GetField("miSaveProject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
							BarButtonItem open = (BarButtonItem)typeof(NewMainForm).GetField("miOpenProject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
							AppDomain.CurrentDomain.SetData("menus", ServiceManager.ActionService.Actions.Count + " actions, Open " + open.Enabled + ", Save " + save.Enabled);
							AppDomain.CurrentDomain.SetData("output", ServiceManager.WorkbenchService.PadViewManager.FindViewByID("OutputPad").GetType().Name);
							form.Close();
						};
						AppDomain.CurrentDomain.SetData("timer", timer);
						timer.Start();
					}
			};
		}

		/// <summary>
		/// Start.Main run whole, as `mono HmiGenerator.exe` runs it: services, data files, the actions of MenuAction.xml
		/// bound to the main window's menus (Save follows its action, which no project disables), the pads, and the exit.
		/// </summary>
		[Fact]
		public void DesignerStartsWithTheMenusBoundToTheirActions()
		{
			string[] written = { "Config.dat", "Template.log", "layout.dat" };
			bool[] there = Array.ConvertAll(written, f => File.Exists(Path.Combine(Application.StartupPath, f)));
			if (Environment.GetEnvironmentVariable("windir") == null)
				Environment.SetEnvironmentVariable("windir", Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../bin/Windows")));
			AppDomain designer = AppDomain.CreateDomain("HmiGenerator", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				designer.DoCallBack(LookThenClose);
				Assert.Equal(0, designer.ExecuteAssembly(Path.Combine(Application.StartupPath, "HmiGenerator.exe"), new string[0]));
				XmlDocument menus = new XmlDocument();
				menus.Load(typeof(Start).Assembly.GetManifestResourceStream("HmiGenerator.MenuAction.xml"));
				Assert.Equal(menus.DocumentElement.SelectNodes("Action").Count + " actions, Open True, Save False", designer.GetData("menus"));
				Assert.Equal("OutputView", designer.GetData("output"));
			}
			finally
			{
				AppDomain.Unload(designer);
				for (int i = 0; i < written.Length; i++)
					if (!there[i])
						File.Delete(Path.Combine(Application.StartupPath, written[i]));
			}
		}
	}
}
