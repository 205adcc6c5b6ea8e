using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Opens the language list (LngList) of a project in a document window, with buttons for the
	/// list's actions.
	/// </summary>
	public class ShowLanguageEditorCommand : ICommand
	{
		public ShowLanguageEditorCommand()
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
				if (f.Controls.Count > 0 && f.Controls[0] is LngList && ((LngList)f.Controls[0]).Project == project)
				{
					svc.ShowDocument(f);
					return;
				}
			}
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService");
			Form form = new Form();
			form.Text = rs.CreateResourceManager("Project.ProjectText").GetString("Language");
			LngList list = new LngList(project);
			list.Dock = DockStyle.Fill;
			form.Controls.Add(list);
			FlowLayoutPanel bar = new FlowLayoutPanel();
			bar.Dock = DockStyle.Top;
			bar.Height = 32;
			AddButton(bar, "New / Edit", delegate { list.Modify_Active(); });
			AddButton(bar, "Delete", delegate { list.Delete_Action(); });
			AddButton(bar, "Enable", delegate { list.Enabled_Action(); });
			AddButton(bar, "Default", delegate { list.SetDefault_Action(); });
			form.Controls.Add(bar);
			project.Closed += delegate { form.Close(); };
			svc.ShowDocument(form);
		}

		private void AddButton(Control bar, string text, System.EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Width = 90;
			button.Click += click;
			bar.Controls.Add(button);
		}
	}
}
