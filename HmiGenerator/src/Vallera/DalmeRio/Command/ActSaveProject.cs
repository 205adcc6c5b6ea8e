using System;
using System.Collections;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Saves the current project to its file; a project that has no file yet is saved through
	/// Save As.
	/// </summary>
	public class ActSaveProject : AbstractAction
	{
		public ActSaveProject(string actionID)
			: base(actionID)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
		}

		public override void Run(object param)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			PropertyService pps = (PropertyService)ServiceManager.GetService("PropertyService");
			IProject project = ps.CurrentProject;
			if (project == null)
				return;

			if (project.ProjectFileName == null || project.ProjectFileName == "")
			{
				this.Owner["ActSaveAs"].Run(param);
				return;
			}

			// ProjectSaved stays false when the file could not be written.
			if (!project.SaveToFile(project.ProjectFileName))
				return;
			project.ProjectSaved = true;

			// The saved file moves to the end of the recent-projects list, which keeps ten entries.
			ArrayList openHistory = (ArrayList)pps.GetProperty("OpenProjectHistory", new ArrayList());
			if (openHistory.Contains(project.ProjectFileName)) openHistory.Remove(project.ProjectFileName);
			openHistory.Add(project.ProjectFileName);
			if (openHistory.Count > 10) openHistory.RemoveAt(0);
		}

		void ps_CurrentProjectChanged(object sender, EventArgs e)
		{
			ProjectService ps = (ProjectService)sender;
			this.Enabled = ps.CurrentProject != null;
		}

		public override void UpdateState()
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			this.Enabled = ps.CurrentProject != null;
		}
	}
}
