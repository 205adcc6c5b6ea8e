/*
 * Shows the startup form as a document. It brings back the first open StartupForm among the
 * workbench forms and creates a new one only when none is open.
 */
using System.Windows.Forms;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
	public class ActShowStartup : AbstractAction
	{
		public ActShowStartup(string actionID):base(actionID)
		{
		}
		
		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			foreach (Form form in ws.Forms) {
				if (form is StartupForm) {
					ws.ShowDocument(form);
					return;
				}
			}

			StartupForm startupForm = new StartupForm();
			ws.ShowDocument(startupForm);
		}
	}
}
