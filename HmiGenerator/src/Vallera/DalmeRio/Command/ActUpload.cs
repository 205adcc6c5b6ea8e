/*
 * Connects to a Windows CE device over RAPI and copies its HMI project and font folders into
 * Output under the application folder. The copy runs on a background thread while a progress form
 * is shown. When it finishes, the code closes any open project on the UI thread and opens the
 * uploaded one. Run opens the connection, GetDeviceProject shows the form and starts
 * Thread_Upload, and Thread_Upload calls Thread_Upload_Finished through a form's Invoke. The
 * action stays disabled from Run until a failure path or the finish callback enables it again.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Vallera.DalmeRio.Project;
using RemoteDeviceAccess;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command {
	/// <summary>
	/// Upload project files from the device to the PC
	/// </summary>
	public class ActUpload : AbstractAction {
		/// <summary>
		/// Created on the UI thread in GetDeviceProject and updated from the worker thread through
		/// Invoke.
		/// </summary>
		MyProgressBar_Form progressBar;
		//--for callback using--
		delegate void CallBack();
		/// <summary>
		/// Holds Thread_Upload_Finished, which the worker invokes on a form's thread once copying
		/// is done.
		/// </summary>
		CallBack callback_Func;

		public ActUpload(string actionID) : base(actionID) {
		}

		public override void Run(object param) {
			ProjectService ps = (ProjectService) ServiceManager.GetService("ProjectService");

			// Establish connection to Windows CE device
			RAPIINIT riInit = new RAPIINIT();
			// RAPI requires cbsize to hold the structure size before CeRapiInitEx is called.
			riInit.cbsize = Marshal.SizeOf(riInit);
			int hr = RemoteDeviceAccess.RemoteDeviceAccess.CeRapiInitEx(ref riInit);
			// The result is read from riInit.hrRapiInit; any nonzero value shows a message and
			// releases RAPI.
			if (riInit.hrRapiInit != 0) {
				DevExpress.XtraEditors.XtraMessageBox.Show("USB connection failed.");
				RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
				return;
			}
			this.Enabled = false;
			if(!GetDeviceProject()) {
				this.Enabled = true;
				RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
			}
		}

		bool GetDeviceProject() {
			// The handler is assigned only while the field is null, so later uploads reuse the
			// first handler instead of stacking more.
			if(RemoteDeviceAccess.RemoteDeviceAccess.Upload_ProgressChanged == null) {
				RemoteDeviceAccess.RemoteDeviceAccess.Upload_ProgressChanged = new ProgressEventHandler(UploadProgressChanged);
			}
			callback_Func = new CallBack(Thread_Upload_Finished);	//--繼續搬move to thread
			progressBar = new MyProgressBar_Form();
			progressBar.Show();
			Thread thrd_Upload = new Thread(new ThreadStart(Thread_Upload));
			// A background thread does not keep the process alive if the application exits during
			// a transfer.
			thrd_Upload.IsBackground = true;
			thrd_Upload.Start();
			return true;
		}
#region Upload Thread

		void UploadProgressChanged(ProgressEventArgs e, object sender) {
			// This runs on the worker thread; Invoke blocks until the form has applied the
			// progress on its own thread.
			progressBar.Invoke(progressBar.CurrentValue_Changing, new object[] { e, sender });
		}
		private void CloseProgressBar() {
			// The check skips the Invoke when the form has already been closed and disposed.
			if(!progressBar.IsDisposed)
				progressBar.Invoke(new MethodInvoker(progressBar.Close));
		}
		private void SetProgressBar(string text, string caption, ulong totalSize) {
			progressBar.Invoke(new MethodInvoker(delegate {
				progressBar.Text = text;
				progressBar.Caption = caption;
				progressBar.TotalSize = totalSize;
			}));
		}
		void Thread_Upload() {
			try {
				string folder_project = Application.StartupPath + "\\Output";
				string dir_project = Application.StartupPath + @"\Output\Project";
				string dir_font = Application.StartupPath + @"\Output\Font";

				string _dir_hmi = @"System_Disk\HMI";
				string _dir_project = @"System_Disk\HMI\Project";
				string _dir_font = @"System_Disk\HMI\Font";
				ulong totalSize = 0;

				// If the device has no HMI folder, all copying is skipped but the callback still
				// runs, so Output is opened as it stands.
				if(RemoteDeviceAccess.RemoteDeviceAccess.DirectoryExist(_dir_hmi, true)) {	//Devices中有沒有要下載的場域
					//respect PC's project folder
					if(!Directory.Exists(folder_project))
						Directory.CreateDirectory(folder_project);
					// The existing PC folder is emptied so that files from an earlier upload do
					// not mix with the new ones.
					if(!Directory.Exists(dir_project))//刪除PC端現有檔案
						Directory.CreateDirectory(dir_project);
					else DirectoryTool.Clear(dir_project);

					//move project
					if(RemoteDeviceAccess.RemoteDeviceAccess.DirectoryExist(_dir_project, true)) {
						//copy the device's password into the project folder  (Devices中之PassWord可能已被customer 改變)
						RemoteDeviceAccess.RemoteDeviceAccess.CeCopyFile(@"System_Disk\Password.ini", @"System_Disk\HMI\Project\Password.ini", false);
						// The size is measured after Password.ini has been copied in, so the file
						// counts toward the total. The device copy is deleted only after a
						// transfer succeeds.
						totalSize = RemoteDeviceAccess.RemoteDeviceAccess.GetDirectoryFileSize(_dir_project ,true);
					// With a zero total, the code returns before the fonts and the callback, and
					// no project is opened.
					if(totalSize>0) {	//有東西要搬才搬
						SetProgressBar("Downloading...", "Downloading project", totalSize); //設定進度列total bytes 為完整檔案大小
															//PC接收 & write to file
						if(!RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_FromDevice(dir_project, _dir_project, true)) {
							CloseProgressBar();
							RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
							// A failed copy returns before the finish callback, so the action
							// is re-enabled here.
							this.Enabled = true;
							return;
						}
						//--remove from Device----
						RemoteDeviceAccess.RemoteDeviceAccess.CeDeleteFile(@"System_Disk\HMI\Project\Password.ini");
					}else { //無東西要搬透過progressbar顯示檢查完畢 結束搬移
						CloseProgressBar();
						RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
						this.Enabled = true;
						return;
					}
						}else { //Devices中沒有要下載的 project
						// A device without a project folder also ends without the callback.
						CloseProgressBar();
						RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
						this.Enabled = true;
						return;
					}

					//move project fonts
					if(!Directory.Exists(dir_font))//刪除PC端現有檔案
						Directory.CreateDirectory(dir_font);
					else DirectoryTool.Clear(dir_font);
					// A missing or empty font folder is not an error; the flow goes on to the
					// callback.
					if(RemoteDeviceAccess.RemoteDeviceAccess.DirectoryExist(_dir_font, true)) {
						totalSize = RemoteDeviceAccess.RemoteDeviceAccess.GetDirectoryFileSize(_dir_font , true);
						if(totalSize > 0) {	//有東西要搬才搬
							SetProgressBar("Downloading...", "Downloading fonts", totalSize); //設定進度列total bytes 為完整檔案大小
							//PC接收 & write to file
							if(!RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_FromDevice(dir_font, _dir_font, true)) {
								CloseProgressBar();
								RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
								this.Enabled = true;
								return;
							}
						}
					}
				}//if Device Disk1, etc
				progressBar.TotalSize = 100;
				CloseProgressBar();
				RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
			}
			catch(System.Exception ex) {
				// On error the progress form is closed and the connection released.
				CloseProgressBar();
				RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();
				MessageBox.Show(ex.Message);
				this.Enabled = true;
				return;
			}
			//--call back
			try {
				// The finish step must touch UI and project services, so it is marshalled onto the
				// first open form's thread.
				System.Windows.Forms.Application.OpenForms[0].Invoke(this.callback_Func);
			}
			catch(System.Exception ex) {
				MessageBox.Show(ex.Message);
				this.Enabled = true;
			}
		}

		void Thread_Upload_Finished() {
			ProjectService ps = (ProjectService) ServiceManager.GetService("ProjectService");
			ActionService actionService = (ActionService) ServiceManager.GetService("ActionService");
			// This path keeps its trailing backslash, unlike the folder paths used by the worker.
			string folder_project = Application.StartupPath + @"\Output\";
			if(ps.CurrentProject != null) {
				// The current project is closed through its action; if it is still current
				// afterwards, the upload is not opened.
				actionService.Actions["ActCloseProject"].Run(null);
				if(ps.CurrentProject != null) {
					this.Enabled = true;
					return;
				}
			}
			F7Project prj = new F7Project();
			if(prj.Uncompiler(folder_project)) {//若開新project失敗，則不add & show
				//--輸入密碼
				IManager projMgr = prj.GetManager("ProjectSettingManager");
				// The dialog is given the project's open password; any result but OK closes the
				// uploaded project and stops.
				if(projMgr.Project.UseOpenPassword) {
					InputPasswordDialog dlg = new InputPasswordDialog();
					dlg.Password = projMgr.Project.OpenPassword;
					if(dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK) {
						prj.CloseProject();
						this.Enabled = true;
						return;
					}
				}
				ps.AddProject(prj);
			}
			if(prj.Screens.Count > 0) {
				// The design surface opens on the project's first screen.
				ShowDesignSurfaceArgs arg = new ShowDesignSurfaceArgs(prj, prj.Screens[0], null);
				actionService["ActShowDesignSurface"].Run(arg);
			}
			this.Enabled = true;
		}
#endregion
	}
}
