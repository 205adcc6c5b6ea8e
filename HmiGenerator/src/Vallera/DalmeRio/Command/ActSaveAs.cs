/*
 * Saves the current project under a file name the user picks, then records that name in the
 * recent-project history. The action is enabled only while a project is open, tracked both through
 * the project service's change event wired in the constructor and through UpdateState.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraBars;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Command
{
	public class ActSaveAs : AbstractAction
	{
		/// <param name="actionID"></param>
		public ActSaveAs(string actionID)
			: base(actionID)
		{
			//
			// Add Current Project Changed Hander
			//
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
		}

		/// <param name="param"></param>
		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			PropertyService pps = (PropertyService)ServiceManager.GetService("PropertyService");
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			if (ps.CurrentProject != null)
			{
				IProject project = ps.CurrentProject;
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.DefaultExt = AppConfigService.Properties["ProjectFileExtension"] as String;
				dlg.Filter = AppConfigService.Properties["ProjectFileFilter"] as String;
				// Cancelling the dialog leaves the project's file name and saved flag untouched.
				if (dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK)
				{
					return;
				}
				// The file name is set before saving, so this save and later ones use the new
				// path.
				project.ProjectFileName = dlg.FileName;
				project.SaveToFile(project.ProjectFileName);
				project.ProjectSaved = true;
				//Add Open History
				ArrayList openHistory = (ArrayList)pps.GetProperty("OpenProjectHistory", new ArrayList());

				// Moving an existing entry to the end keeps the list free of duplicates with the
				// newest name last; past 10 entries the oldest at index 0 is dropped, so an 11th
				// distinct name removes the first.
				if (openHistory.Contains(project.ProjectFileName)) openHistory.Remove(project.ProjectFileName);
				openHistory.Add(project.ProjectFileName);
				if (openHistory.Count > 10) openHistory.RemoveAt(0);
			}
		}

		void ps_CurrentProjectChanged(object sender, EventArgs e)
		{
			ProjectService ps = (ProjectService)sender;
			this.Enabled = !(ps.CurrentProject == null);
		}

		public override void UpdateState()
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			this.Enabled = !(ps.CurrentProject == null);
		}
	}
}
