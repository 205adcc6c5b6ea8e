using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Download
{
	/// <summary>
	/// The Download command (ActDownload) where it needs no panel: the USB package it writes, and downloads that cannot start.
	/// </summary>
	public class DownloadTests
	{
		/// <summary>The actions of a project compiled for the panel of the given ID, set to download its project folder by target and link.</summary>
		static ActionService DownloadActions(int panel, DownloadTarget target, HmiConnectionType link)
		{
			F7Project project = Designer.NewProject();
			project.HmiDevice = HmiManager.Hmi.GetHmi(panel);
			Designer.Compile(project);
			project.Settings.DownloadTarget = target;
			project.Settings.HmiConnectionType = link;
			project.Settings.HmiDownloadIP = "192.168.1.300";
			project.Settings.DownloadProjectFolder = true;
			return Designer.BuildActions();
		}

		/// <summary>
		/// Runs the Download command, giving its save dialog (a modal form in Mono) the file name file and closing each
		/// message box; the texts of the boxes shown.
		/// </summary>
		static List<string> RunDownload(IAction download, string file)
		{
			List<string> boxes = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Modal)
					{
						FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if (text != null)
						{
							boxes.Add((string)text.GetValue(f));
							f.Close();
						}
						else
						{
							// the file name box is the combo box that takes typing; Save is the accept button
							foreach (Control c in f.Controls)
								if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
									c.Text = file;
							((Button)f.AcceptButton).PerformClick();
						}
						break;
					}
			};
			timer.Start();
			try
			{
				download.Run(null);
			}
			finally
			{
				timer.Dispose();
			}
			return boxes;
		}

		static string Message(string name)
		{
			return ServiceManager.ResourceService.CreateResourceManager("MessageText").GetString(name);
		}

		/// <summary>
		/// A Linux panel (the default one) on the USB link, which the command does not serve, and a WinCE panel on the LAN
		/// with an IP address that is none, which a message box reports: the actions are given back.
		/// </summary>
		[Theory]
		[InlineData(65289, HmiConnectionType.USB, null)]
		[InlineData(65286, HmiConnectionType.ETH, "Msg_InvalidIP")]
		public void DownloadThatCannotStartGivesTheActionsBack(int panel, HmiConnectionType link, string message)
		{
			ActionService actions = DownloadActions(panel, DownloadTarget.HMI, link);

			List<string> boxes = RunDownload(actions["ActDownload"], null);

			Assert.Equal(message == null ? new string[0] : new[] { Message(message) }, boxes);
			Assert.True(actions["ActDownload"].Enabled && actions["ActCompiler"].Enabled);
		}

		/// <summary>The USB package saved while the working folder is another one (a save dialog may move it) holds the compiled project.</summary>
		[Fact]
		public void UsbDownloadPacksTheOutputOfTheProgramFolder()
		{
			ActionService actions = DownloadActions(65286, DownloadTarget.USB, HmiConnectionType.ETH);
			string folder = Path.Combine(Path.GetTempPath(), "usb-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string working = Environment.CurrentDirectory;
			Environment.CurrentDirectory = folder;
			try
			{
				Assert.Equal(new[] { Message("Msg_UsbDownloadSuccess") }, RunDownload(actions["ActDownload"], Path.Combine(folder, "Download.dat")));
				// a zip archive keeps its entry names as plain text
				string package = Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(folder, "Download.dat")));
				foreach (string file in Directory.GetFiles(Application.StartupPath + "\\Output\\Project"))
					Assert.Contains("Project/" + Path.GetFileName(file), package);
			}
			finally
			{
				Environment.CurrentDirectory = working;
				Directory.Delete(folder, true);
			}
		}

		/// <summary>A USB package that cannot be written, in a folder that does not exist: the fail box, and the actions back.</summary>
		[Fact]
		public void UsbDownloadThatFailsSaysSoAndGivesTheActionsBack()
		{
			ActionService actions = DownloadActions(65286, DownloadTarget.USB, HmiConnectionType.ETH);
			string file = Path.Combine(Path.GetTempPath(), "no-folder-" + Guid.NewGuid().ToString("N"), "Download.dat");

			Assert.Equal(new[] { Message("Msg_UsbDownloadFail") }, RunDownload(actions["ActDownload"], file));
			Assert.True(actions["ActDownload"].Enabled && actions["ActCompiler"].Enabled);
		}
	}
}
