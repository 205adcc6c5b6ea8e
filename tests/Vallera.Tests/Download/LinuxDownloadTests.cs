using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using HmiGenerator.ActionCommand;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Download
{
	/// <summary>
	/// The Download command's LAN download to a Linux panel (ActDownload: SSH commands, SFTP upload) against the
	/// SSH panel stand-in on 127.0.0.1:22, the port the command uses.
	/// </summary>
	public class LinuxDownloadTests
	{
		/// <summary>The actions of a compiled project on the default panel, a Linux one, set to download by LAN to 127.0.0.1.</summary>
		static ActionService LinuxDownloadActions()
		{
			F7Project project = Designer.NewProject();	// the default panel is a Linux one
			Assert.True((bool)project.HmiDevice.GetProperty("IsLinux"));
			Designer.Compile(project);
			project.Settings.DownloadTarget = DownloadTarget.HMI;
			project.Settings.HmiConnectionType = HmiConnectionType.ETH;
			project.Settings.HmiDownloadIP = "127.0.0.1";
			project.Settings.DownloadProjectFolder = true;
			return Designer.BuildActions();
		}

		/// <summary>Starts the SSH panel stand-in on the folder panel, with one more environment variable when variable is given.</summary>
		static Process StartPanel(string panel, string variable, string value)
		{
			string script = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../stubs/ssh-panel/run.sh"));
			ProcessStartInfo info = new ProcessStartInfo("/bin/sh", "\"" + script + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.EnvironmentVariables["VALLERA_PANEL_ROOT"] = panel;
			if (variable != null)
				info.EnvironmentVariables[variable] = value;
			return Process.Start(info);
		}

		[Fact]
		public void DownloadCommandSendsTheOutputFilesToALinuxPanel()
		{
			ActionService actions = LinuxDownloadActions();
			IAction download = actions["ActDownload"];
			string panel = Path.Combine(Path.GetTempPath(), "linux-panel-" + Guid.NewGuid().ToString("N"));
			Process ssh = StartPanel(panel, null, null);
			try
			{
				// the stand-in says when it listens; with no server there, the command would stop on a message box
				Assert.StartsWith("Linux panel stand-in on 127.0.0.1:22", ssh.StandardOutput.ReadLine());
				File.WriteAllText(Path.Combine(panel, "root/hmi/HmiRT/Project/Old.dat"), "old project");

				download.Run(null);

				string[] sent = Directory.GetFiles(Application.StartupPath + "\\Output\\Project");
				Assert.Equal(sent.Length, Directory.GetFiles(Path.Combine(panel, "root/hmi/HmiRT/Project")).Length);
				foreach (string file in sent)
					Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(panel, "root/hmi/HmiRT/Project", Path.GetFileName(file))));
				Assert.True(download.Enabled && actions["ActCompiler"].Enabled);
			}
			finally
			{
				if (!ssh.HasExited)
					ssh.Kill();
				ssh.WaitForExit();
				Directory.Delete(panel, true);
			}
		}

		/// <summary>
		/// A panel that refuses the root login, and one that answers the version query with no number: the command
		/// says so in a message box, closes its bar and gives the actions back.
		/// </summary>
		[Theory]
		[InlineData("SSH_PASS", "not-the-panel-password")]
		[InlineData("PANEL_FW_VERSION", "unknown")]
		public void FailedLinuxDownloadClosesTheBarAndGivesTheActionsBack(string variable, string value)
		{
			ActionService actions = LinuxDownloadActions();
			IAction download = actions["ActDownload"];
			string panel = Path.Combine(Path.GetTempPath(), "linux-panel-" + Guid.NewGuid().ToString("N"));
			Process ssh = StartPanel(panel, variable, value);
			int boxes = 0;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Modal)
					{
						boxes++;
						f.Close();
						break;
					}
			};
			try
			{
				Assert.StartsWith("Linux panel stand-in on 127.0.0.1:22", ssh.StandardOutput.ReadLine());
				timer.Start();

				download.Run(null);

				Assert.Equal(1, boxes);
				foreach (Form f in Application.OpenForms)
					Assert.IsNotType<DownloadBar_Linux>(f);
				Assert.True(download.Enabled && actions["ActCompiler"].Enabled);
			}
			finally
			{
				timer.Dispose();
				if (!ssh.HasExited)
					ssh.Kill();
				ssh.WaitForExit();
				Directory.Delete(panel, true);
			}
		}
	}
}
