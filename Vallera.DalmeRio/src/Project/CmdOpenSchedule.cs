/*
 * Searches the workbench's open forms for a schedule editor of this project. The first match is
 * brought forward and focused on the Guid, and the search ends there. A new ScheduleList is
 * created, shown and focused only when no open form matches.
 */
using System;
using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// Opens (or brings forward) the schedule list of the project and focuses one schedule.
	/// </summary>
	public class CmdOpenSchedule : ICommand
	{
		private IProject _project;
		private Guid _id;

		public CmdOpenSchedule(IProject project, Guid id)
		{
			_project = project;
			_id = id;
		}

		public void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			foreach (Form f in ws.Forms)
			{
				IScheduleEditor editor = f as IScheduleEditor;
				if (editor != null && editor.Project == _project)
				{
					ws.ShowDocument(f);
					editor.SetFocused(_id);
					return;
				}
			}
			ScheduleList list = new ScheduleList(_project);
			ws.ShowDocument(list);
			list.SetFocused(_id);
		}
	}
}
