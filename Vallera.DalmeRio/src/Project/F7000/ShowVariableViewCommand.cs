using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Opens the variable table (VariableView) of a project in a document window.
	/// </summary>
	public class ShowVariableViewCommand : ICommand
	{
		public ShowVariableViewCommand()
		{
		}

		/// <summary>
		/// The parameter is the IProject; the window of the same project is brought forward, and
		/// closing the project closes it.
		/// </summary>
		public void Run(object param)
		{
			WorkbenchService svc = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IProject project = (IProject)param;
			foreach (Form f in svc.Forms)
			{
				if (f.Controls.Count > 0 && f.Controls[0] is VariableView && ((VariableView)f.Controls[0]).Project == project)
				{
					svc.ShowDocument(f);
					return;
				}
			}
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			Form form = new Form();
			form.Text = rs.CreateResourceManager("Project.ProjectText").GetString("Variable");
			VariableView view = new VariableView();
			view.Dock = DockStyle.Fill;
			view.Project = project;
			form.Controls.Add(view);
			project.Closed += delegate { form.Close(); };
			svc.ShowDocument(form);
		}
	}
}
