using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Simulate
{
	/// <summary>
	/// The Simulate command: the project compiled and handed to the panel runtime (the stand-in of HMI\Simulate_Linux for
	/// the default, Linux panel), which keeps running with it. Online simulation differs only in the mode it hands on.
	/// </summary>
	public class SimulateTests
	{
		[Fact]
		public void OfflineSimulationStartsTheRuntimeOnTheCompiledProject()
		{
			F7Project project = Designer.NewProject();
			ActionService actions = Designer.BuildActions();

			actions["ActSimulate_Offline"].Run(null);

			Process runtime = (Process)typeof(F7Project).GetField("_simulateProcess", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(project);
			Assert.NotNull(runtime);
			try
			{
				Assert.False(runtime.WaitForExit(2000));
				string handed = Path.Combine(Path.GetTempPath(), "runtime");
				string[] compiled = Directory.GetFiles(Application.StartupPath + "\\Output\\Project");
				Assert.Equal(compiled.Length, Directory.GetFiles(handed).Length);
				foreach (string file in compiled)
					Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(handed, Path.GetFileName(file))));
				XmlDocument config = new XmlDocument();
				config.Load(Path.Combine(Application.StartupPath, "HMI/Simulate_Linux/hmi_config.xml"));
				Assert.Equal(project.HmiDevice.Width.ToString(), config.DocumentElement["width"].InnerText);
				Assert.True(actions["ActCompiler"].Enabled && actions["ActSimulate_Offline"].Enabled);
			}
			finally
			{
				if (!runtime.HasExited)
					runtime.Kill();
				runtime.WaitForExit();
			}
		}
	}
}
