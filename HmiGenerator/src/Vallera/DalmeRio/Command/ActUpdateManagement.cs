/*
 * Starts the external UpdateFirmware.exe from the Management folder under the application's
 * startup path. A static process handle keeps at most one running copy: a second Run while it is
 * still alive returns at once. A finished process is disposed before a new one starts.
 */
using System.IO;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 更新管理者圖控機韌體套件
 	/// </summary>
	public class ActUpdateManagement : AbstractAction
	{
        /// <summary>
        /// Static, so the single running-process check covers every instance of this command.
        /// </summary>
        private static System.Diagnostics.Process _process;

		public ActUpdateManagement(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
            // If the earlier process is still running, nothing happens; once it has exited, its
            // handle is released and cleared so a new launch can follow.
            if (_process != null)
            {
                if (_process.HasExited == false)
                {
                    return;
                }
                _process.Dispose();
                _process = null;
            }

            Vallera.DalmeRio.Service.PropertyService ps = (Vallera.DalmeRio.Service.PropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");	
            string startPath = System.Windows.Forms.Application.StartupPath;

            System.Diagnostics.ProcessStartInfo Info = new System.Diagnostics.ProcessStartInfo();

            Info.Arguments = "";

            Info.FileName = startPath + @"\Management\UpdateFirmware.exe";

            // Backslashes are replaced with the platform's directory separator so the working
            // directory resolves on any platform.
            Info.WorkingDirectory = (startPath + @"\Management\").Replace('\\', System.IO.Path.DirectorySeparatorChar);

            // When the executable is missing the command returns quietly, and _process stays null.
            if (File.Exists(Info.FileName) == false)
            {
                return;
            } 

            //開始執行指定的名稱
            _process = System.Diagnostics.Process.Start(Info);
		}
	}
}
