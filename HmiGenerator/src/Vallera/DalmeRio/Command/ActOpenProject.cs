/*
 * Opens a project file into the workbench. Run closes the current project, takes a path from the
 * caller or a file dialog, and hands .svb files to ActOpenBackupProject. It checks the header
 * version, and for versions below 2000 it first runs an external converter. The converter runs on
 * a worker thread while a modal busy form blocks the UI, and its result comes back as a
 * comma-separated message through a mail slot created beforehand. A loaded project is
 * password-checked, registered with ProjectService, recorded in the history, and its first screen
 * is shown. GetDeviceProject separately copies folders from a connected device and then runs
 * ActUnCompile.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Command
{
	public class ActOpenProject : AbstractAction
	{
		/// <summary>
		/// Runs off the UI thread. It starts the convert process and waits in 100 ms steps until
		/// the process has exited.
		/// </summary>
		private class WaitProcessThread
		{
			public ProcessStartInfo info;
			public Form form;
			public void Run()
			{
				try
				{
					Process process = Process.Start(info);
					while (!process.HasExited) process.WaitForExit(100);
					process.Dispose();
				}
				catch (Exception)
				{
					// A convert that cannot start sends no reply, so ExecuteConvert returns false.
				}
				finally
				{
					// The form belongs to the UI thread, so Close is marshalled with Invoke. It
					// sits in finally, so ShowDialog in ExecuteConvert returns even when the
					// process fails to start.
					form.Invoke(new MethodInvoker(form.Close));
				}
            }
		}
		/// <summary>
		/// Loads a project into the given instance and records the outcome in Result. On failure
		/// the project is closed and the reference cleared, so readers then see null.
		/// </summary>
		private class LoadProjectThread
		{
			public AbstractProject project;
			public string FileName;
			public Form form;
			public bool Result;
			public void Run()
			{
				Result = project.LoadFromFile(FileName);
				if (!Result)
				{
					project.CloseProject();
					project = null;
				}
			}
		}
		public ActOpenProject(string actionID)
			: base(actionID)
		{
		}

        /// <summary>
        /// Reads a 4-byte identifier followed by a little-endian 32-bit version, so bytes D0 07 00
        /// 00 read as 2000. Only the first three identifier bytes are compared, each against the
        /// char at the same index of ProjectFileID. Any mismatch yields 0, which Run reports as a
        /// bad format.
        /// </summary>
        private int GetProjectVersion(string file )
        {
            Stream fs = new FileStream( file, System.IO.FileMode.Open,System.IO.FileAccess.Read);
            BinaryReader br = new BinaryReader( fs, Encoding.Unicode );

            int nVersion = 0;
            byte [] projectID = br.ReadBytes(4);
            nVersion = br.ReadInt32();
            br.Close();

            string fileID = AppConfigService.Properties["ProjectFileID"] as string;
            if (projectID[ 0 ] != fileID[ 0 ]||
                projectID[ 1 ] != fileID[ 1 ]||
                projectID[ 2 ] != fileID[ 2 ])
            {
                return  0; 
            }

            return nVersion; 
        }

        private bool ExecuteConvert( ref string filename )
        {
            PropertyService ps = ServiceManager.GetService("PropertyService") as PropertyService;
            string language = ServiceManager.WorkbenchService.UiLanguage;
            string mailID = "SmartBuilder";
            // For a\b.prj the converter is asked to write a\b_New.prj beside the original.
            string newfile = Path.GetDirectoryName(filename) + @"\" + Path.GetFileNameWithoutExtension(filename) + "_New" + Path.GetExtension(filename);
            byte[] buffer = null;
            Win32.IPC.MailSlotServer slotServer = new Win32.IPC.MailSlotServer();
            // The tick count makes the slot name differ per call. The slot must exist before the
            // converter starts so its reply can be received, and the name goes to the converter as
            // its second argument.
            mailID += Win32.Kernel.GetTickCount();
            slotServer.CreateMailSlotServer(mailID);

            ProcessStartInfo info = new ProcessStartInfo();
            // The paths are quoted so that names containing spaces stay single arguments.
            info.Arguments = language+" " + mailID+" \"" + filename + "\" \"" + newfile+"\"";
            info.FileName = (System.Windows.Forms.Application.StartupPath + @"\Convert\ProjectConvert.exe").Replace('\\', Path.DirectorySeparatorChar);
            info.WorkingDirectory = (System.Windows.Forms.Application.StartupPath + @"\Convert\").Replace('\\', Path.DirectorySeparatorChar);

            BusyForm frm = new BusyForm();
            WaitProcessThread waitThread = new WaitProcessThread();
            waitThread.info = info;
            waitThread.form = frm;
            frm.Thread = new Thread(waitThread.Run);
            // Blocks here until the wait thread closes the form, that is, until the converter has
            // exited or failed to start.
            frm.ShowDialog(Form.ActiveForm);

            // The slot is read only after the converter has finished. With no pending message,
            // buffer stays null and the conversion counts as failed.
            int size = 0;
            slotServer.CheckSlotMessageSize(ref size);
            if (size > 0)
            {
                slotServer.ReadFromSlot(ref buffer);
            }
            slotServer.CloseSlot();
            slotServer.Dispose();

            if (buffer == null) return false;
            // The reply is decoded as UTF-16 text and split on commas.
            string reply = new string(Encoding.Unicode.GetChars(buffer));
            string[] fields = reply.Split(',');
            if (fields.Length <= 0)
                return false;
            if (fields.Length == 1 || fields[0] == "0" || fields[1] == "2")
                return false;
            // Success needs "1" in the first field and an existing file at the second. For
            // example, "1,a\b_New.prj" replaces filename with that path.
            if (fields[0] == "1" && File.Exists(fields[1]))
            {
                filename = fields[1];
                return true;
            }

            return false;
        }

		override public void Run(object param)
		{
            WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			ActionService actionService = ServiceManager.GetService("ActionService") as ActionService;
			ProjectService projectService = ServiceManager.GetService("ProjectService") as ProjectService;
			PropertyService propertyService = ServiceManager.GetService("PropertyService") as PropertyService;
			// closed the current project. 

			actionService[ "ActCloseProject" ].Run( null );

            if( projectService.CurrentProject != null )
				return;

			string filename = "";
			if (param == null)
			{

				OpenFileDialog dlg = new OpenFileDialog();
				dlg.DefaultExt = AppConfigService.Properties["ProjectFileExtension"] as string;
				dlg.Filter = AppConfigService.Properties["OpenProjectFileFilter"] as string;
				if (dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK)
					return;

                filename = dlg.FileName;
            }
            else
            {
                filename = param.ToString();
            }

            // The extension compare is case-insensitive, so .SVB also goes to the backup action.
            if( System.IO.Path.GetExtension( filename ).ToLower() == ".svb" )
            {
                actionService["ActOpenBackupProject"].Run(filename);
                return;
            }

            int nVersion = GetProjectVersion(filename);
            if (nVersion == 0)
            {
                XtraMessageBox.Show(Form.ActiveForm, "The file format is error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Older files are converted first. The converted copy, not the chosen file, is what
            // gets loaded and recorded as the project file name.
            if (nVersion < 2000)
            {
                if (!ExecuteConvert(ref filename))
                    return;
            }



            AbstractProject project = new Vallera.DalmeRio.Project.F7Project();
            if (!project.LoadFromFile(filename))
            {
                project.CloseProject();
                project = null;
            }

			if (project != null)
			{
                if (project.UseOpenPassword)
                {
                    InputPasswordDialog form = new InputPasswordDialog();
                    form.Password = project.OpenPassword;
                    // The dialog receives the stored password. Cancelling closes the project
                    // before it is ever added to ProjectService.
                    if (form.ShowDialog(Form.ActiveForm) != DialogResult.OK)
                    {
                        project.CloseProject();
                        return;
                    }

                }
				projectService.AddProject(project);
				project.ProjectFileName = filename;
				project.ProjectSaved = true;

				// The history keeps the most recent entry last, without duplicates. Reopening a
				// listed file moves it to the end, and when an 11th entry arrives the oldest at
				// index 0 is dropped.
				ArrayList history = (ArrayList)propertyService.GetProperty("OpenProjectHistory", new ArrayList());
				if (history.Contains(project.ProjectFileName))
					history.Remove(project.ProjectFileName);
				history.Add(project.ProjectFileName);
				if (history.Count > 10)
					history.RemoveAt(0);
				// The design surface opens on the first screen, and only if the project has at
				// least one.
				if (project.Screens.Count > 0)
				{
					ShowDesignSurfaceArgs args = new ShowDesignSurfaceArgs(project, project.Screens[0], null);
					actionService[ "ActShowDesignSurface" ].Run( args );
				}
			}
        }
        public void GetDeviceProject()
        {
           

            RemoteDeviceAccess.RAPIINIT ri;
            ri = new RemoteDeviceAccess.RAPIINIT();
            // CeRapiInitEx needs cbsize set to the structure's marshalled size before the call.
            ri.cbsize = System.Runtime.InteropServices.Marshal.SizeOf(ri);
            RemoteDeviceAccess.RemoteDeviceAccess.CeRapiInitEx(ref ri);
            // The device folders are copied into Output\Project and Output\Font under the startup
            // path. The RAPI session is ended before ActUnCompile runs.
            RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_FromDevice(Application.StartupPath + "\\Output\\Project", "System_Disk\\HMI\\Project",true);
            RemoteDeviceAccess.RemoteDeviceAccess.CopyDirectoryContent_FromDevice(Application.StartupPath + "\\Output\\Font", "System_Disk\\HMI\\Font", true);
            RemoteDeviceAccess.RemoteDeviceAccess.CeRapiUninit();

            ActionService actionService = ServiceManager.GetService("ActionService") as ActionService;
            actionService["ActUnCompile"].Run(null);

        }
	}
}
