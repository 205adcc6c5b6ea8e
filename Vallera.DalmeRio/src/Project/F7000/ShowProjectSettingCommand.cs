using System.Windows.Forms;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Opens the project settings dialog (ProjectSetting) of a project.
	/// </summary>
	public class ShowProjectSettingCommand : ICommand
	{
		public ShowProjectSettingCommand()
		{
		}

		/// <summary>
		/// The parameter is the IProject.
		/// </summary>
		public void Run(object param)
		{
			using (ProjectSetting dialog = new ProjectSetting((IProject)param))
			{
				dialog.ShowDialog(Form.ActiveForm);
			}
		}
	}
}
