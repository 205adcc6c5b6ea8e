using System;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Rebuilds a project from compiled Output files (param: their folder; the program's Output
	/// folder when null) and opens it with its first screen. The current project is closed first.
	/// </summary>
	public class ActUnCompile : AbstractAction
	{
		public ActUnCompile(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			string folder = (param == null) ? Application.StartupPath + @"\Output\" : param.ToString();

			if (ps.CurrentProject != null)
			{
				Owner["ActCloseProject"].Run(null);
				if (ps.CurrentProject != null)
					return;
			}

			F7Project prj = new F7Project();
			if (!prj.Uncompiler(folder))
			{
				prj.CloseProject();
				return;
			}

			// A protected project opens only after its open password is entered.
			IManager projMgr = prj.GetManager("ProjectSettingManager");
			if (projMgr.Project.UseOpenPassword)
			{
				InputPasswordDialog dlg = new InputPasswordDialog();
				dlg.Password = projMgr.Project.OpenPassword;
				if (dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK)
				{
					prj.CloseProject();
					return;
				}
			}
			ps.AddProject(prj);

			if (prj.Screens.Count > 0)
				Owner["ActShowDesignSurface"].Run(new ShowDesignSurfaceArgs(prj, prj.Screens[0], null));
		}
	}
}
