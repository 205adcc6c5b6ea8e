using System;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Opens the scheduler list (ScheduleList) of a project.
	/// </summary>
	public class ShowScheduleListCommand : ICommand
	{
		public ShowScheduleListCommand()
		{
		}

		/// <summary>
		/// The parameter is the IProject; an open list of the same project is brought forward.
		/// </summary>
		public void Run(object param)
		{
			new CmdOpenSchedule((IProject)param, Guid.Empty).Run(null);
		}
	}
}
