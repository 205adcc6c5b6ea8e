using Vallera.DalmeRio.Command;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Opens the connection table (ConnectEditor) of a project.
	/// </summary>
	public class ShowConnectEditorCommand : ICommand
	{
		public ShowConnectEditorCommand()
		{
		}

		/// <summary>
		/// The parameter is the IProject; an open editor of the same project is brought forward.
		/// </summary>
		public void Run(object param)
		{
			WorkbenchService svc = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IProject project = (IProject)param;
			foreach (Form f in svc.Forms)
			{
				if (f is ConnectEditor && ((ConnectEditor)f).Project == project)
				{
					svc.ShowDocument(f);
					return;
				}
			}
			svc.ShowDocument(new ConnectEditor(project));
		}
	}
}
