using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Opens a backup copy of a project (.svb, param: its file name; asked for when null). The
	/// project opens unsaved and without a file name, so saving it asks where to put the project
	/// and the backup is left as it is.
	/// </summary>
	public class ActOpenBackupProject : AbstractAction
	{
		public ActOpenBackupProject(string actionID)
			: base(actionID)
		{
		}

		public override void Run(object param)
		{
			ProjectService projectService = (ProjectService)ServiceManager.GetService("ProjectService");

			Owner["ActCloseProject"].Run(null);
			if (projectService.CurrentProject != null)
				return;

			string filename;
			if (param == null)
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.DefaultExt = "svb";
				dlg.Filter = "Backup Files (*.svb)|*.svb";
				if (dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK)
					return;
				filename = dlg.FileName;
			}
			else
			{
				filename = param.ToString();
			}

			AbstractProject project = new F7Project();
			if (!project.LoadFromFile(filename))
			{
				project.CloseProject();
				XtraMessageBox.Show(Form.ActiveForm, "The file format is error!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (project.UseOpenPassword)
			{
				InputPasswordDialog form = new InputPasswordDialog();
				form.Password = project.OpenPassword;
				if (form.ShowDialog(Form.ActiveForm) != DialogResult.OK)
				{
					project.CloseProject();
					return;
				}
			}
			projectService.AddProject(project);
			project.ProjectFileName = "";
			project.ProjectSaved = false;

			if (project.Screens.Count > 0)
				Owner["ActShowDesignSurface"].Run(new ShowDesignSurfaceArgs(project, project.Screens[0], null));
		}
	}
}
