/*
 * Closes the workbench main window through the "WorkbenchService" service when the command runs,
 * which ends the program.
 */
namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 離開程式的功能。
	/// </summary>
	public class ActCloseApp : AbstractAction
	{
		public ActCloseApp(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			// The service is fetched again on each run, so the command depends on whatever window
			// the service holds at that moment.
			ws.MainWindow.FormHandle.Close();
		}
	}
}
