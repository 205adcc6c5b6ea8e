using System.Windows.Forms;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Opens the variables' update cycle list (CycleList) of a project.
	/// </summary>
	public class ShowCycleListCommand : ICommand
	{
		public ShowCycleListCommand()
		{
		}

		/// <summary>
		/// The parameter is the IProject.
		/// </summary>
		public void Run(object param)
		{
			using (CycleList dialog = new CycleList((IProject)param))
			{
				dialog.ShowDialog(Form.ActiveForm);
			}
		}
	}
}
