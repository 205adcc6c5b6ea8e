using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FtpClientUpload;
using RemoteDeviceAccess;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Compile
{
	/// <summary>
	/// The Compile command (F7Project.Compiler) and the panel download/upload: LAN download by FTP to the
	/// FTP stand-in, upload back over USB through the RAPI stand-in, both serving the same panel folder.
	/// </summary>
	public class CompileDownloadTests
	{
		/// <summary>The packed files of a pack the compiler writes (SF_FilePack): name and bytes.</summary>
		static Dictionary<string, byte[]> ReadPack(string file)
		{
			Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
			using (BinaryReader r = new BinaryReader(File.OpenRead(file), Encoding.Unicode))
			{
				Assert.Equal("SFPACK", new string(r.ReadChars(6)));
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadInt32()));
					long offset = r.ReadInt64();
					long length = r.ReadInt64();
					long next = r.BaseStream.Position;
					r.BaseStream.Position = offset;
					files[name] = r.ReadBytes((int)length);
					r.BaseStream.Position = next;
				}
			}
			return files;
		}

		static F7Project OneScreenProject()
		{
			F7Project project = Designer.NewProject();
			Variable v = Designer.AddVariable(project, "Motor", DataTypes.Bit, "LW3.2");
			SF_BitSwitch sw = (SF_BitSwitch)ServiceManager.ComponentService.CreateObject("F7_BitSwitch", project);
			sw.Name = "Start";
			sw.PropReadTag.ID = v.ID;
			sw.Parent = project.Screens[0];
			return project;
		}

		[Fact]
		public void CompileCommandPacksTheOutputFilesForThePanel()
		{
			F7Project project = OneScreenProject();
			Assert.True(project.Compiler());
			Assert.Contains("Compilation Successful!", Designer.Messages);

			Dictionary<string, byte[]> pack = ReadPack(project.CompilerFile);
			byte[] screen = null;
			foreach (KeyValuePair<string, byte[]> entry in pack)
				if (entry.Key.EndsWith("Screen.dat"))
					screen = entry.Value;
			Assert.NotNull(screen);
			Assert.Equal(File.ReadAllBytes(Application.StartupPath + "\\Output\\Project\\Screen.dat"), screen);
			Assert.True(new FileInfo(project.SettingFile).Length > 0);
			Assert.True(File.Exists(project.FontFile));
		}

		[Fact]
		public void CompileCommandReportsAnUnsetVariableAndFails()
		{
			F7Project project = OneScreenProject();
			SF_BitSwitch sw = (SF_BitSwitch)ServiceManager.ComponentService.CreateObject("F7_BitSwitch", project);
			sw.Name = "Stop";
			sw.Parent = project.Screens[0];

			Assert.False(project.Compiler());
			Assert.Contains("Stop: the read variable does not exist.", Designer.Messages);
			Assert.Equal("Compilation Failed!", Designer.Messages[Designer.Messages.Count - 1]);
		}

		[Fact]
		public void DownloadByFtpThenUploadByUsbGivesBackTheProject()
		{
			F7Project project = OneScreenProject();
			Designer.Compile(project);

			string panel = Path.Combine(Path.GetTempPath(), "ftp-panel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(panel);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string script = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../stubs/ftp-panel/run.sh"));
			ProcessStartInfo info = new ProcessStartInfo("/bin/sh", "\"" + script + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardError = true;
			info.RedirectStandardOutput = true;
			info.EnvironmentVariables["VALLERA_PANEL_ROOT"] = panel;
			info.EnvironmentVariables["FTP_PORT"] = port.ToString();
			Process ftp = Process.Start(info);
			ftp.BeginErrorReadLine();
			ftp.BeginOutputReadLine();
			try
			{
				for (int i = 0; i < 100; i++)
				{
					try
					{
						new TcpClient("127.0.0.1", port).Close();
						break;
					}
					catch (SocketException)
					{
						Thread.Sleep(100);
					}
				}

				// LAN download, as DownloadBar starts it
				ManualResetEvent done = new ManualResetEvent(false);
				CreatorProBarEventArgs end = null;
				UploadCtrlRobot robot = new UploadCtrlRobot("127.0.0.1:" + port, Application.StartupPath + @"\Output\");
				robot.OnEnd += delegate(object sender, CreatorProBarEventArgs e) { end = e; done.Set(); };
				robot.SetUploadintOption(true, true, false, null);
				robot.OnStartUpload();
				Assert.True(done.WaitOne(60000));
				Assert.Equal("", end.StatText);
				Assert.True(File.Exists(Path.Combine(panel, "System_Disk/HMI/Project/Screen.dat")));

				// USB upload, as ActUpload reads the panel back
				string back = Path.Combine(panel, "pc") + "/";
				Environment.SetEnvironmentVariable("VALLERA_PANEL_ROOT", panel);
				RAPIINIT init = new RAPIINIT();
				init.cbsize = Marshal.SizeOf(init);
				RemoteDeviceAccess.RemoteDeviceAccess.CeRapiInitEx(ref init);
				Assert.Equal(0u, init.hrRapiInit);
				Assert.True(RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_FromDevice(back + "Project", @"System_Disk\HMI\Project", true));
				RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();

				F7Project loaded = new F7Project();
				Assert.True(loaded.Uncompiler(back));
				BaseScreen screen = Assert.IsAssignableFrom<BaseScreen>(Assert.Single(loaded.Screens));
				Assert.Equal("Screen1", screen.Name);
				Assert.Equal(1, screen.PageCode);
				Assert.Equal(project.Screens[0].Bounds, screen.Bounds);
				SF_BitSwitch sw = Assert.IsAssignableFrom<SF_BitSwitch>(Assert.Single(screen.Components));
				Assert.Equal("Start", sw.Name);
				Variable motor = ((VariableManager)loaded.GetManager("VariableManager")).GetVariable(sw.PropReadTag.ID);
				Assert.Equal("Motor", motor.Name);
				Assert.Equal(3, motor.Address);
				Assert.Equal(project.HmiDevice.ID, loaded.HmiDevice.ID);
			}
			finally
			{
				Environment.SetEnvironmentVariable("VALLERA_PANEL_ROOT", null);
				ftp.Kill();
				ftp.WaitForExit();
				Directory.Delete(panel, true);
			}
		}
	}
}
