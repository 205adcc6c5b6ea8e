/*
 * Runs the download command, which sends compiled HMI output either to a USB package file or to a
 * panel over the network or a USB link. The same file holds the cut, copy and add-to-library
 * commands, and a bar-button link that mirrors an action's state onto a button. Run disables this
 * action and the simulate and compile actions and sets _entryDownload. It then picks a path from
 * the device's IsLinux property, the download target and the connection type. Most paths end in
 * ProgressDone, called directly, by the DownloadBar or from the background RAPI thread, which
 * gives the actions back and clears the flag. While the flag is set, UpdateState and the
 * project-changed handler keep the action disabled.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using System.Reflection;
using System.Linq;

using DevExpress.XtraEditors;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Command;
using Renci.SshNet;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Per-run state is kept in fields because the USB-link path finishes on a background thread,
	/// which reads _project and progressBar after Run has returned.
	/// </summary>
	public class ActDownload : AbstractAction
	{
		/// <summary>
		/// With CharSet.Unicode the string arguments are marshalled as UTF-16, and the struct is
		/// passed by reference so the native side can write back into it.
		/// </summary>
		[DllImport("PCManagement.dll", EntryPoint = "DOWNLOAD", CharSet = CharSet.Unicode)]
		public static extern uint DOWNLOAD(IntPtr handle, ref tagCommStruct pPARAM,
			string ComPort,string RunTimeName,string ProjName,string SettingName,string FontName);

		/// <summary>
		/// Progress form for the Windows USB-link path; it is created in Run and closed from the
		/// worker thread.
		/// </summary>
		MyProgressBar_Form progressBar;
		/// <summary>
		/// Delegate to ProgressDone, built on the first Run before the null-project check, so every
		/// later branch can call it.
		/// </summary>
		CallBack callBackProc;
		F7Project _project;
		/// <summary>
		/// True from the start of a download until ProgressDone clears it; UpdateState and
		/// ps_CurrentProjectChanged keep the action disabled while it is set.
		/// </summary>
		bool _entryDownload;


		public ActDownload(string actionID):base(actionID)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			// Opening or closing a project re-evaluates Enabled at once instead of waiting for
			// UpdateState.
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
		}

		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			IPropertyService prop = (IPropertyService)ServiceManager.GetService("PropertyService");
			F7Project prj = ps.CurrentProject as F7Project;
			// Stored because Thread_UpdataProgressBar reads the project's settings after Run has
			// returned.
			_project = prj;

			if (this.callBackProc == null) {
				this.callBackProc = new CallBack(this.ProgressDone);
			}
			// With no project nothing has been disabled yet, so nothing has to be restored.
			if (prj == null) return;

			// These actions are disabled before any branch so that no second download, simulate or
			// compile can start while files are moving; each branch below has to give them back.
			this.Owner["ActSimulate_Online"].Enabled = false;
			this.Owner["ActSimulate_Offline"].Enabled = false;
			this.Owner["ActCompiler"].Enabled = false;

			_entryDownload = true;
			this.Enabled = false;

			// With none of the three folder options ticked there is nothing to send, so the
			// actions are handed back at once.
			if (!prj.Settings.DownloadFontFolder &&
				!prj.Settings.DownloadProjectFolder && !prj.Settings.DownloadRuntimeFolder)
			{
				callBackProc();
				return;
			}

			// Only the top level of Output\Project is counted; fewer than 29 files ends the
			// download with no message, before any dialog or connection.
			string[] file_list = Directory.GetFiles(Application.StartupPath + "\\Output\\Project");
			if (file_list.Length < 29) {
				callBackProc();
				return;
			}

			ResourceService rs = ServiceManager.ResourceService;
			ResourceManager mgrMessage = rs.CreateResourceManager("MessageText");

			// The device property is unboxed directly, so a null or non-bool value throws here.
			bool isLinux = (bool)prj.HmiDevice.GetProperty("IsLinux");

			if (!isLinux)
			{
				switch (prj.Settings.DownloadTarget)
				{
					case DownloadTarget.USB:
						string usb = "";
						DriveInfo[] drives = DriveInfo.GetDrives();
						foreach (DriveInfo d in drives)
						{
							// The first removable drive found only seeds the dialog's start
							// folder; with none, usb stays empty and the start folder is left
							// unset.
							if (d.DriveType == DriveType.Removable)
							{
								usb = d.RootDirectory.FullName;
								break;
							}
						}
						
						using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
							saveFileDialog.Filter = (string)AppConfigService.Properties["DownloadProjectFileFilter"];
							if (Directory.Exists(usb))
								saveFileDialog.InitialDirectory = usb;

							// On Cancel the actions are released, and the break leaves the switch,
							// so the callBackProc after the using block does not run a second
							// time.
							if (saveFileDialog.ShowDialog() != DialogResult.OK)
							{
								callBackProc();
								break;
							}
							// Stored in the settings because DownloadUSB reads the package path
							// from there.
							prj.Settings.UsbDownloadFilename = saveFileDialog.FileName;

							// DownloadUSB returns false when the package cannot be written, which
							// shows the fail message.
							if (DownloadUSB(prj))
								XtraMessageBox.Show(mgrMessage.GetString("Msg_UsbDownloadSuccess"));
							else
								XtraMessageBox.Show(mgrMessage.GetString("Msg_UsbDownloadFail"));
						}
						callBackProc();
						break;

					case DownloadTarget.HMI:
						switch (prj.Settings.HmiConnectionType)
						{
							case HmiConnectionType.ETH:

								string ip = prj.Settings.HmiDownloadIP;
								IPAddress iPAddress;
								// TryParse accepts only a literal address, so a host name gets the
								// invalid-IP message.
								if (IPAddress.TryParse(ip, out iPAddress))
								{
									string runtimePath = Application.StartupPath + "\\" + (string)prj.HmiDevice.GetProperty("RuntimePath");
									// The bar gets its own CallBack to ProgressDone and is shown
									// non-modally, so Run returns while the actions stay disabled
									// until the bar reports completion.
									HmiGenerator.ActionCommand.DownloadBar downloadBar = new HmiGenerator.ActionCommand.DownloadBar(ip,
										prj.Settings.DownloadProjectFolder,
										prj.Settings.DownloadFontFolder,
										prj.Settings.DownloadRuntimeFolder,
										prj.Settings.DownloadControlPanel,
										runtimePath,
										new CallBack(this.ProgressDone));

									downloadBar.Show();
								}
								else
								{
									XtraMessageBox.Show(mgrMessage.GetString("Msg_InvalidIP"));
									callBackProc();
								}
								break;

							case HmiConnectionType.USB:
								// The static handler is set only while it is empty, so the one
								// registered by the first instance to get here stays in place.
								if (RemoteDeviceAccess.RemoteDeviceAccess.Download_ProgressChanged == null) {
									RemoteDeviceAccess.RemoteDeviceAccess.Download_ProgressChanged = new ProgressEventHandler(this.ProgressValueChanged);
								}

								RemoteDeviceAccess.RAPIINIT rapiInit = new RemoteDeviceAccess.RAPIINIT();
								// The size field is filled in before the init call so the routine
								// sees the size of the structure.
								rapiInit.cbsize = Marshal.SizeOf(rapiInit);
								RemoteDeviceAccess.RemoteDeviceAccess.CeRapiInitEx(ref rapiInit);
								// A non-zero hrRapiInit ends the download with no progress form,
								// and the actions are restored inline with the same steps as
								// ProgressDone.
								if (rapiInit.hrRapiInit != 0)
								{
									this.Enabled = true;

									this.Owner["ActSimulate_Online"].Enabled = true;
									this.Owner["ActSimulate_Offline"].Enabled = true;
									this.Owner["ActCompiler"].Enabled = true;
									_entryDownload = false;
									return;
								}

								// The form is shown on the UI thread before the worker starts,
								// because the worker sets Caption and TotalSize and calls Invoke
								// on it.
								progressBar = new MyProgressBar_Form();
								progressBar.Text = "Upload";
								progressBar.Show();

								Thread download_thread = new Thread(this.Thread_UpdataProgressBar);
								// A background thread does not keep the process alive once the
								// main window has closed.
								download_thread.IsBackground = true;
								download_thread.Start();
								break;
						}
						break;
				}
			}
			else
			{
				switch (prj.Settings.DownloadTarget)
				{
					// Same package flow as the Windows branch above.
					case DownloadTarget.USB:
						string usb = "";
						DriveInfo[] drives = DriveInfo.GetDrives();
						foreach (DriveInfo d in drives)
						{
							if (d.DriveType == DriveType.Removable)
							{
								usb = d.RootDirectory.FullName;
								break;
							}
						}
						
						using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
							saveFileDialog.Filter = (string)AppConfigService.Properties["DownloadProjectFileFilter"];
							if (Directory.Exists(usb))
								saveFileDialog.InitialDirectory = usb;

							if (saveFileDialog.ShowDialog() != DialogResult.OK)
							{
								callBackProc();
								break;
							}
							prj.Settings.UsbDownloadFilename = saveFileDialog.FileName;

							if (DownloadUSB(prj))
								XtraMessageBox.Show(mgrMessage.GetString("Msg_UsbDownloadSuccess"));
							else
								XtraMessageBox.Show(mgrMessage.GetString("Msg_UsbDownloadFail"));
						}
						callBackProc();
						break;

					case DownloadTarget.HMI:
						switch (prj.Settings.HmiConnectionType)
						{
							// On Linux panels the USB link does nothing, and the actions are
							// given back at once.
							case HmiConnectionType.USB:
								callBackProc();
								break;

							case HmiConnectionType.ETH:

								string ip = prj.Settings.HmiDownloadIP;
								IPAddress iPAddress;

								if (IPAddress.TryParse(ip, out iPAddress))
								{
									// Here the whole top level of Output\Project is uploaded; the
									// folder options only decided whether a download starts at
									// all.
									string projectFolder = System.Windows.Forms.Application.StartupPath + "\\" + "Output\\Project";
									string[] uploadFiles = Directory.GetFiles(projectFolder);
									int uploadedCount = 0;
									int firmwareVersion = 0;

									HmiGenerator.ActionCommand.DownloadBar_Linux downloadBar_linux = new HmiGenerator.ActionCommand.DownloadBar_Linux();
									downloadBar_linux.setValue(0);
									// The bar counts files, not bytes: with 40 files its maximum
									// is 40 and each finished upload adds one.
									downloadBar_linux.setValueMax(uploadFiles.Length);
									downloadBar_linux.setlabel1("Uploading...");
									downloadBar_linux.Show();

									// Two sessions to the same address: SshClient runs shell
									// commands and SftpClient moves the files.
									SshClient sshclient = new SshClient(ip, "root", "PASSWORD_PLACEHOLDER");
									SftpClient sftpclient = new SftpClient(ip, "root", "PASSWORD_PLACEHOLDER");
									try
									{
										sshclient.Connect();
										sftpclient.Connect();
									}
									catch(Exception)
									{
										// A refused connection, a failed login or an SFTP connect that
										// fails after SSH connected all end here; both clients are let go.
										MessageBox.Show("Unable to connect device");
										sshclient.Dispose();
										sftpclient.Dispose();
										callBackProc();
										downloadBar_linux.Close();
										break;
									}

									// RunCommand blocks until the remote command exits, and Result
									// is its standard output. int.TryParse allows surrounding
									// white space, so a reply of 1000 followed by a newline still
									// parses.
									SshCommand command = sshclient.RunCommand("HmiServer -v");
									// The version output must be a plain integer; any other reply ends
									// the download as a failed connect does.
									if (!int.TryParse(command.Result.ToString(), out firmwareVersion))
									{
										MessageBox.Show("Unable to read device version");
										sshclient.Dispose();
										sftpclient.Dispose();
										callBackProc();
										downloadBar_linux.Close();
										break;
									}

									// Left null, so UploadFile reports no byte progress and the
									// bar moves once per file.
									Action<ulong> uploadCallback = null;

									// A reply of exactly 1000 uses the /root/hmi layout and its
									// restart sequence; any other integer uses the
									// /mnt/HmiRT_install layout.
									if (firmwareVersion == 1000)
									{
										// The runtime is stopped and the old project files removed
										// first, then there is a fixed 1.5 s pause before the
										// first file is sent.
										sshclient.RunCommand("pkill HmiRT");
										sshclient.RunCommand("rm -f /root/hmi/HmiRT/Project/*.*");

										Thread.Sleep(1500);

										foreach (var file in uploadFiles)
										{
											using (FileStream fs = File.OpenRead(file))
											{
												sftpclient.ChangeDirectory("/root/hmi/HmiRT/Project");
												sftpclient.UploadFile(fs, Path.GetFileName(file), uploadCallback);
											}
											uploadedCount++;
											downloadBar_linux.setValue(uploadedCount);
										}

										// One sync after all files, before the restart.
										sshclient.RunCommand("sync");

										// Every process matching Hmi is killed and pgrep is polled
										// every 250 ms; the loop only ends when pgrep prints
										// nothing, so the start script runs with no old instance
										// left.
										command = sshclient.RunCommand("pgrep Hmi");
										while (command.Result.Length != 0)
										{
											sshclient.RunCommand("pkill Hmi");
											Thread.Sleep(250);
											command = sshclient.RunCommand("pgrep Hmi");
										}
										// Started in the background with its output discarded, so
										// RunCommand returns without waiting for the runtime.
										sshclient.RunCommand("/root/hmirun.sh > /dev/null 2>&1 &");
									}
									else
									{
										// In this layout the runtime is stopped but not started
										// again after the upload.
										sshclient.RunCommand("pkill HmiRT");
										sshclient.RunCommand("rm -f /mnt/HmiRT_install/hmi/Project/*.*");
										sshclient.RunCommand("rm -f /mnt/HmiRT_install/hmi/advertising/");
										foreach (var file in uploadFiles)
										{
											// A file name starting with @ad_ goes to the
											// advertising folder, and a path with no @ad_ anywhere
											// goes to Project.
											if (Path.GetFileName(file).StartsWith("@ad_"))
											{
												using (FileStream fs = File.OpenRead(file))
												{
													sftpclient.ChangeDirectory("/mnt/HmiRT_install/hmi/advertising");
													sftpclient.UploadFile(fs, Path.GetFileName(file), uploadCallback);
												}
											}

											if (file.IndexOf("@ad_") == -1)
											{
												using (FileStream fs = File.OpenRead(file))
												{
													sftpclient.ChangeDirectory("/mnt/HmiRT_install/hmi/Project");
													sftpclient.UploadFile(fs, Path.GetFileName(file), uploadCallback);
												}
											}
											uploadedCount++;
											downloadBar_linux.setValue(uploadedCount);
											// Here sync runs after every file, not once at the
											// end.
											sshclient.RunCommand("sync");
										}
									}

									// Both sessions are closed before the actions are released and
									// the bar is closed.
									sshclient.Disconnect();
									sftpclient.Disconnect();
									callBackProc();
									downloadBar_linux.Close();
								}
								else
								{
									MessageBox.Show("IP address is invalid");
									callBackProc();
								}
								break;
						}
						break;
				}
			}
			mgrMessage.ReleaseAllResources();
		}

		/// <summary>
		/// Reads the Version element directly under the root of an XML file; a missing element
		/// gives 0, and text that is not an unsigned 32-bit number makes Convert.ToUInt32 throw.
		/// </summary>
		public UInt32 GetFwVersion(string xmlFile)
		{
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			// A null resolver stops Load from fetching external DTDs or entities.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(xmlFile); //Load from XML file
			System.Xml.XmlElement elmRoot = xmlDoc.DocumentElement;
			System.Xml.XmlElement elmVersion = elmRoot["Version"];
			if (elmVersion == null) return 0;
			UInt32 version = Convert.ToUInt32(elmVersion.InnerText);

			return version;
		}

		void ps_CurrentProjectChanged(object sender, EventArgs e)
		{
			// The sender is cast directly, so this handler only works when a ProjectService raises
			// the event.
			ProjectService ps = (ProjectService)sender;
			this.Enabled = ps.CurrentProject != null && !_entryDownload;
		}

		public override void UpdateState()
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			this.Enabled = ps.CurrentProject != null && !_entryDownload;
		}

		/// <summary>
		/// Passed by reference to DOWNLOAD; a struct with no layout attribute is marshalled
		/// sequentially, in the declared field order.
		/// </summary>
		public struct tagCommStruct
		{
			public int CommType;
			public int BR;
			public int HMIType;
			public UInt32 RunTimeVer;
			public int ManageVer;
			public int iIsForceUpdate;
		}

		/// <summary>
		/// Collects the selected folders into one package at the chosen file name. The paths are
		/// below the program folder, so the working directory does not change them.
		/// </summary>
		bool DownloadUSB(F7Project prj)
		{
			string project = Application.StartupPath + "\\Output\\Project";
			string font = Application.StartupPath + "\\Output\\Font";
			string runtimePath = Application.StartupPath + "\\" + (string)prj.HmiDevice.GetProperty("RuntimePath");

			// Folders are added in the fixed order project, font, runtime; with only font and
			// runtime selected the array is {Output\Font, runtime folder}.
			ArrayList folders = new ArrayList();
			if (prj.Settings.DownloadProjectFolder)
			{
				folders.Add(project);
			}
			if (prj.Settings.DownloadFontFolder)
			{
				folders.Add(font);
			}
			if (prj.Settings.DownloadRuntimeFolder)
			{
				folders.Add(runtimePath);
			}

			string[] sourceFolders = (string[])folders.ToArray(typeof(string));
			Drarimex.DalmeRio.DownloadUSBDiskTool tool = new Drarimex.DalmeRio.DownloadUSBDiskTool(prj.Settings.UsbDownloadFilename, sourceFolders);

			// Any exception from packaging becomes false, so Run shows the fail message and the
			// exception does not escape.
			try
			{
				tool.Package();
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

		void ProgressValueChanged(ProgressEventArgs e, object sender)
		{
			// Called from the RAPI progress event on a thread other than the form's; Invoke runs
			// CurrentValue_Changing on the form's thread and waits for it.
			this.progressBar.Invoke(this.progressBar.CurrentValue_Changing, new object[] { e, sender });
		}

		void Thread_UpdataProgressBar()
		{
			// RemoteAccess.exe on the device is run with "0" before copying and with "1" after, so
			// the two calls bracket the transfer.
			RemoteDeviceAccess.RemoteDeviceAccess.CreateProcess("System_Disk\\management\\RemoteAccess.exe", "0", true);

			// Makes sure the HMI folder exists before its Font and Project subfolders are
			// replaced.
			if (!RemoteDeviceAccess.RemoteDeviceAccess.DirectoryExist("System_Disk\\HMI", true)) {
				RemoteDeviceAccess.RemoteDeviceAccess.CreateDirectory("System_Disk\\HMI", true);
			}

			if (_project.Settings.DownloadFontFolder)
			{
				ulong size = 0;
				string sourcePath = Application.StartupPath + "\\Output\\Font";
				string destPath = "System_Disk\\HMI\\Font";
				ArrayList list = new ArrayList();

				GetDirectoryFiles_Size(sourcePath, ref list, out size);
				// An empty font folder skips the font step and leaves the device's fonts as they
				// are; the project and runtime steps run even when their size is 0.
				if (size > 0)
				{
					progressBar.Caption = "Uploading fonts";
					// TotalSize is the byte sum of the folder's top-level files; for example,
					// files of 10, 20 and 30 KB give 60 KB.
					progressBar.TotalSize = size;
					// The destination is removed and recreated so files from an earlier download
					// do not stay behind.
					RemoteDeviceAccess.RemoteDeviceAccess.RemoveDirectory(destPath, true);
					RemoteDeviceAccess.RemoteDeviceAccess.CreateDirectory(destPath, true);
					RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_ToDevice(list, destPath, true);
				}
			}
			if (_project.Settings.DownloadProjectFolder)
			{
				ulong size;
				string sourcePath = Application.StartupPath + "\\Output\\Project";
				string destPath = "System_Disk\\HMI\\Project";
				ArrayList list = new ArrayList();

				GetDirectoryFiles_Size(sourcePath, ref list, out size);
				progressBar.Caption = "Uploading project";
				progressBar.TotalSize = size;
				RemoteDeviceAccess.RemoteDeviceAccess.RemoveDirectory(destPath, true);
				RemoteDeviceAccess.RemoteDeviceAccess.CreateDirectory(destPath, true);
				RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_ToDevice(list, destPath, true);
			}
			if (_project.Settings.DownloadRuntimeFolder)
			{
				ulong size;
				string sourcePath = Application.StartupPath + "\\" + (string)_project.HmiDevice.GetProperty("RuntimePath");
				string destPath = "System_Disk\\HMI";
				ArrayList list = new ArrayList();

				GetDirectoryFiles_Size(sourcePath, ref list, out size);
				progressBar.Caption = "Uploading runtime";
				progressBar.TotalSize = size;

				// The runtime step clears System_Disk\HMI itself rather than removing it, then
				// copies into it; it runs after the font and project steps.
				RemoteDeviceAccess.RemoteDeviceAccess.ClearDirectory("System_Disk\\HMI", true, false);
				RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_ToDevice(list, destPath, true);
			}

			// progressBar is a WinForms form, closed through Invoke on its own thread.
			progressBar.Invoke(new MethodInvoker(progressBar.Close));

			RemoteDeviceAccess.RemoteDeviceAccess.CreateProcess("System_Disk\\management\\RemoteAccess.exe", "1", true);
			// Ends the RAPI session opened in Run, after the closing RemoteAccess call.
			RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
			// Releases the actions from this worker thread once everything is copied.
			this.callBackProc();
		}

		/// <summary>
		/// Undoes what Run disabled; it is called directly, by the DownloadBar, or from the worker
		/// thread.
		/// </summary>
		void ProgressDone()
		{
			this.Enabled = true;
			this.Owner["ActSimulate_Online"].Enabled = true;
			this.Owner["ActSimulate_Offline"].Enabled = true;
			this.Owner["ActCompiler"].Enabled = true;
			_entryDownload = false;
		}

		void GetDirectoryFiles_Size(string dirName, ref ArrayList fileList, out ulong fileSize)
		{
			// Lists only files directly in dirName, appending them to fileList and summing their
			// lengths: two files of 100 and 250 bytes add two entries and give 350. A missing
			// folder throws DirectoryNotFoundException.
			ulong size = 0;
			string[] files = System.IO.Directory.GetFiles(dirName);
			foreach (string file in files)
			{
				fileList.Add(file);
				FileInfo fi = new FileInfo(file);
				size += (ulong)fi.Length;
			}
			fileSize = size;
		}
	}

	public class ActCut : AbstractAction
	{
		public ActCut(string actionID):base(actionID)
		{
		}
		public override void Run(object param)
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IBaseEditing editor = ws.ActiveDocument as IBaseEditing;

			if( editor == null ) {
				return;
			}
			
			// The project is marked unsaved only when the editor reports that the cut took place.
			if (editor.Cut()) {
				ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
				if (ps.CurrentProject != null) {
					ps.CurrentProject.ProjectSaved = false;
				}
			}
		}
		public override void UpdateState()
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IBaseEditing editor = ws.ActiveDocument as IBaseEditing;

			if( editor == null ) {
				Enabled = false;
				return;
			}
			
			// Enabled follows the editor's own cut check, and an active document without
			// IBaseEditing disables the action.
			Enabled = editor.IsCut();
		}
	}

	public class ActCopy : AbstractAction
	{
		public ActCopy(string actionID):base(actionID)
		{
		}
		public override void Run(object param)
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IBaseEditing editor = ws.ActiveDocument as IBaseEditing;

			if( editor == null ) {
				return;
			}

			// Copying does not change the project, so ProjectSaved is left alone.
			editor.Copy();
		}
		public override void UpdateState()
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IBaseEditing editor = ws.ActiveDocument as IBaseEditing;

			if( editor == null ) {
				Enabled = false;
				return;
			}
			
			Enabled = editor.IsCopy();
		}
	}

	public class ActAddToLibrary : AbstractAction
	{
		public ActAddToLibrary(string actionID):base(actionID)
		{
		}
		public override void Run(object param)
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            DesignSurfaceForm editor = ws.ActiveDocument as DesignSurfaceForm;

			if( editor == null ) {
				return;
			}

			Vallera.DalmeRio.Component.BaseComponent[] selectedComponents = editor.SelectedComponent;
			// An empty selection does nothing; UpdateState keeps the action disabled in that case.
			if (selectedComponents.Length == 0) {
				return;
			}

			LibraryService libService = (LibraryService)ServiceManager.GetService("LibraryService");
			// Form.ActiveForm owns the dialog and is null when the application has no active form.
			libService.Show_NewPartDialog(Form.ActiveForm, editor.Project, selectedComponents);
		}
		public override void UpdateState()
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            DesignSurfaceForm editor = ws.ActiveDocument as DesignSurfaceForm;

			if( editor == null ) {
				Enabled = false;
				return;
			}
			
			Enabled = editor.SelectedComponent.Length > 0;
		}
	}

	/// <summary>
	/// Mirrors one action's state onto a bar button: OnInitial copies all the state, and each
	/// On...Changed call copies one property.
	/// </summary>
	public class XtraButtonItemLink : IActionLink
	{
		DevExpress.XtraBars.BarButtonItem _component;

		public XtraButtonItemLink(DevExpress.XtraBars.BarButtonItem item)
		{
			this._component = item;
		}

		public void OnInitial(IAction action)
		{
			_component.Enabled = action.Enabled;
			// Checked is shown as the button's pressed Down state.
			_component.Down = action.Checked;
			_component.Caption = action.Caption;
			_component.Hint = action.Hint;
		}

		public object Component
		{
			get
			{
				return _component;
			}
		}

		public void OnEnabledChanged(bool value)
		{
			_component.Enabled = value;
		}

		public void OnCheckedChanged(bool value)
		{
			_component.Down = value;
		}

		/// <summary>
		/// Radio-check, image index and edit value changes have no effect on the button.
		/// </summary>
		public void OnRadioCheckChanged(bool value)
		{
		}

		public void OnVisibleChanged(bool value)
		{
			if (value) {
				// Hidden maps to Never, and visible maps to Always.
				_component.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			} else {
				_component.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
		}

		public void OnCaptionChanged(string value)
		{
			_component.Caption = value;
		}

		public void OnHintChanged(string value)
		{
			_component.Hint = value;
		}

		public void OnImageIndexChanged(int value)
		{
		}

		public void OnEditValueChanged(object value)
		{
		}

	}

}
