/*
 * Tests take a whole project through compiling and, in one test, through the Download action to a
 * local FTP server, and then compare the bytes that arrive. OneScreenProject builds the shared
 * fixture: a new project with one bit variable and one bit switch that reads it on the first
 * screen. ReadPack opens the compiler's pack file so its entries can be compared with the loose
 * files the compiler leaves under Output\Project. The download and upload tests poll the action's
 * Enabled flag while pumping Windows messages, because the end of the run is reported on the
 * window's thread. The set-value and numeric-input tests call the function classes directly,
 * without compiling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Xunit;

namespace Vallera.Tests.Compile
{
	/// <summary>
	/// The Compile command (F7Project.Compiler) and the Download command's LAN download to a WinCE panel.
	/// </summary>
	public class CompileDownloadTests
	{
		/// <summary>The packed files of a pack the compiler writes (SF_FilePack): name and bytes.</summary>
		static Dictionary<string, byte[]> ReadPack(string file)
		{
			Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
			// The reader uses Unicode, so ReadChars(6) takes twelve bytes for the six-character
			// header. Any other encoding would misread the header and shift every later read.
			using (BinaryReader r = new BinaryReader(File.OpenRead(file), Encoding.Unicode))
			{
				Assert.Equal("SFPACK", new string(r.ReadChars(6)));
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					// Each directory entry holds a length-prefixed UTF-16 name, then the 64-bit
					// offset and the 64-bit length of that file's bytes in the pack. For example,
					// a prefix of 20 gives a ten-character name.
					string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadInt32()));
					long offset = r.ReadInt64();
					long length = r.ReadInt64();
					// The position after the entry is saved so the reader can jump to the file
					// data and come back for the next entry. If it were not restored, the loop
					// would parse file bytes as directory entries.
					long next = r.BaseStream.Position;
					r.BaseStream.Position = offset;
					// The length is cast to int for ReadBytes, so each entry must fit in an int.
					// If a name repeats, only the last entry's bytes are kept.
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
			// Binding the read tag is what lets this fixture pass the compile check.
			// CompileCommandReportsAnUnsetVariableAndFails adds a second switch without one.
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
			// Entries are matched by suffix, so a path before the name does not matter. If several
			// names matched, the last one would win.
			foreach (KeyValuePair<string, byte[]> entry in pack)
				if (entry.Key.EndsWith("Screen.dat"))
					screen = entry.Value;
			Assert.NotNull(screen);
			// The packed Screen.dat must be byte-identical to the loose copy written under the
			// application's Output\Project folder.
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

			// The added switch has no read tag, so the check fails and Compiler returns false. The
			// test expects the failure message to be logged last, after the error for that
			// component.
			Assert.False(project.Compiler());
			Assert.Contains("Stop: the read variable does not exist.", Designer.Messages);
			Assert.Equal("Compilation Failed!", Designer.Messages[Designer.Messages.Count - 1]);
		}

		/// <summary>The tags a screen polls (ScreenCommCompiler asks for the Read ones): an input's limit tags, not the tag it writes.</summary>
		[Fact]
		public void InputNumericFunctionReadsItsLimitTagsNotItsWriteTag()
		{
			Vallera.DalmeRio.Functions.InputNumericFunction input = new Vallera.DalmeRio.Functions.InputNumericFunction();
			input.PropWriteTag.ID = Guid.NewGuid();
			// With MaxValueType set to 1, the test expects MaxValueTag to be listed among the Read
			// tags.
			input.MaxValueType = 1;
			input.MaxValueTag.ID = Guid.NewGuid();
			System.Collections.ArrayList read = new System.Collections.ArrayList();
			input.EnumerateTag(EnumerateTagType.Read, read);
			Assert.Contains(input.MaxValueTag.ID, read.ToArray());
			Assert.DoesNotContain(input.PropWriteTag.ID, read.ToArray());
		}

		/// <summary>The data check of a set-value function passes for an integer write variable, a type its write tag takes.</summary>
		[Fact]
		public void SetValueFunctionTakesAnIntegerWriteVariable()
		{
			F7Project project = Designer.NewProject();
			Variable speed = Designer.AddVariable(project, "Speed", DataTypes.Int, "LW7");
			Vallera.DalmeRio.Functions.SetValueFunction set = new Vallera.DalmeRio.Functions.SetValueFunction();
			// SetValueFunction.DataChecked reports only a missing variable or one of reference
			// type. An Int variable therefore gives true and no messages.
			set.PropWriteTag.ID = speed.ID;
			System.Collections.ArrayList messages = new System.Collections.ArrayList();
			Assert.True(set.DataChecked(project, messages));
			Assert.Empty(messages);
		}

		/// <summary>The Download command's LAN download to a WinCE panel, by FTP to the panel stand-in on 127.0.0.1:21.</summary>
		[Fact]
		public void DownloadCommandSendsTheOutputFilesToAWinCePanel()
		{
			F7Project project = OneScreenProject();
			project.HmiDevice = HmiManager.Hmi.GetHmi(65286);	// F7100, a WinCE panel
			Assert.False((bool)project.HmiDevice.GetProperty("IsLinux"));
			Designer.Compile(project);
			project.Settings.DownloadTarget = DownloadTarget.HMI;
			project.Settings.HmiConnectionType = HmiConnectionType.ETH;
			project.Settings.HmiDownloadIP = "127.0.0.1";
			project.Settings.DownloadProjectFolder = true;
			ActionService actions = Designer.BuildActions();
			IAction download = actions["ActDownload"];

			string panel = Path.Combine(Path.GetTempPath(), "ftp-panel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(panel);
			string script = Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../stubs/ftp-panel/run.sh"));
			// The script runs under /bin/sh, and its path is quoted so a path containing spaces
			// stays one argument.
			ProcessStartInfo info = new ProcessStartInfo("/bin/sh", "\"" + script + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardError = true;
			info.RedirectStandardOutput = true;
			// VALLERA_PANEL_ROOT tells the script which folder to serve. A fresh temp folder on
			// each run means files from earlier runs cannot satisfy the comparison.
			info.EnvironmentVariables["VALLERA_PANEL_ROOT"] = panel;
			Process ftp = Process.Start(info);
			// Both redirected streams are read asynchronously so the child process never blocks on
			// a full pipe.
			ftp.BeginErrorReadLine();
			ftp.BeginOutputReadLine();
			try
			{
				// Polls up to 100 times at 100 ms, about ten seconds, until port 21 accepts a
				// connection. If it never does, the loop simply ends and the asserts after the
				// download fail.
				for (int i = 0; i < 100; i++)
				{
					try
					{
						new TcpClient("127.0.0.1", 21).Close();
						break;
					}
					catch (SocketException)
					{
						Thread.Sleep(100);
					}
				}

				download.Run(null);
				// the download bar reports the end on the window's thread; the command is enabled again then
				for (int i = 0; i < 600 && !download.Enabled; i++)
				{
					Application.DoEvents();
					Thread.Sleep(100);
				}
				// Download and Compile are enabled again only when the command has finished. If
				// 600 polls (about 60 seconds) pass first, this assert fails.
				Assert.True(download.Enabled && actions["ActCompiler"].Enabled);
				string[] sent = Directory.GetFiles(Application.StartupPath + "\\Output\\Project");
				// The file counts are compared first, so extra or missing files on the panel side
				// fail here before any bytes are compared.
				Assert.Equal(sent.Length, Directory.GetFiles(Path.Combine(panel, "System_Disk/HMI/Project")).Length);
				foreach (string file in sent)
					Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(panel, "System_Disk/HMI/Project", Path.GetFileName(file))));
			}
			finally
			{
				// Killing the process and waiting for it frees port 21 for later runs. The served
				// folder is then deleted with its contents.
				ftp.Kill();
				ftp.WaitForExit();
				Directory.Delete(panel, true);
			}
		}

		/// <summary>The Upload command from a WinCE panel on USB (the PCManagement stand-in) that holds no project.</summary>
		[Fact]
		public void UploadCommandFromAPanelWithoutProjectClosesItsBarAndIsEnabledAgain()
		{
			Designer.Start();
			ActUpload upload = new ActUpload("ActUpload");
			string panel = Path.Combine(Path.GetTempPath(), "usb-panel-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(panel, "System_Disk/HMI"));
			string root = Environment.GetEnvironmentVariable("VALLERA_PANEL_ROOT");
			// The panel folder holds only System_Disk/HMI, with no project inside. The earlier
			// value of the variable is restored in finally.
			Environment.SetEnvironmentVariable("VALLERA_PANEL_ROOT", panel);
			try
			{
				upload.Run(null);
				for (int i = 0; i < 100 && !upload.Enabled; i++)
				{
					Application.DoEvents();
					Thread.Sleep(100);
				}
				// One more DoEvents after the loop lets pending form closes run before the open
				// forms are checked for a progress bar.
				Application.DoEvents();
				Assert.True(upload.Enabled);
				foreach (Form form in Application.OpenForms)
					Assert.IsNotType<MyProgressBar_Form>(form);
			}
			finally
			{
				Environment.SetEnvironmentVariable("VALLERA_PANEL_ROOT", root);
				Directory.Delete(panel, true);
			}
		}
	}
}
