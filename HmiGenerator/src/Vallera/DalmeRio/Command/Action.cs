/*
 * Holds a progress bar subclass that turns a current and total size into a 0–100 percentage, and
 * two workbench actions: one launches the recipe editor executable from the application folder,
 * the other creates a new project. Creating a project first runs the close-project action and
 * stops if a project is still open. It then asks for an HMI model, builds the project and runs its
 * wizard. On success it registers the project and opens its first screen; if the wizard does not
 * succeed, the project just built is closed.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Dialogue;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Command
{
	internal class MyProgressBar : ProgressBar
	{
		/// <summary>
		/// Both sizes are unsigned, so a negative size cannot be stored.
		/// </summary>
		ulong _totalSize;
		ulong _currentSize;
		string _caption;
		string _text;

		public ulong CurrentSize {
			get {
				return _currentSize;
			}
			set {
				_currentSize = value;
				eventHandler_ValueChange();
			}
		}

		public ulong TotalSize {
			get {
				return _totalSize;
			}
			set {
				_totalSize = value;
				// Setting a new total restarts progress at zero before the bar is redrawn.
				_currentSize = 0;
				eventHandler_ValueChange();
			}
		}

		public MyProgressBar(ulong totalSize)
		{
			_totalSize = totalSize;
			_currentSize = 0;
			this.Maximum = 100;
			this.Minimum = 0;
		}

		void eventHandler_ValueChange()
		{
			// Percentage of progress, e.g. 50 of 200 gives 25. A TotalSize of zero gives zero.
			float percent = _totalSize == 0 ? 0f : (float)_currentSize / (float)_totalSize * 100f;
			// The cast truncates, so 2.9% shows as 2.
			this.Value = (int)percent;
			// The caption holds the whole-number percentage, e.g. "(25%)".
			_caption = string.Format("({0}%)", this.Value);
		}
	}

	/// <summary>
	/// 打开配方编辑器.
	/// </summary>
	public class ActOpenRecipeEditor : AbstractAction
	{
		public ActOpenRecipeEditor(string actionID) : base(actionID)
		{
		}
   
		public override void Run(object param)
		{
			string path = Application.StartupPath + "\\RecipeEditor.exe";
			// Backslashes are turned into the platform's directory separator before the process
			// starts.
			System.Diagnostics.Process.Start(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
		}
	}

	public class ActNewProject : AbstractAction
	{
		public ActNewProject(string actionID) : base(actionID)
		{
		}

		public IProject CreateProject_F7000()
		{
			return new F7Project();
		}

		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			actionService["ActCloseProject"].Run(null);
			// A project that is still open means closing did not complete, so no new project is
			// created.
			if (ps.CurrentProject != null) {
				return;
			}

			SelectHmiDialog dlg = new SelectHmiDialog();
			// The DefaultHMI setting is parsed as hexadecimal, e.g. "1A" gives 26, and preselects
			// that model in the dialog.
			dlg.HmiID = Convert.ToInt32((string)AppConfigService.Properties["DefaultHMI"], 16);
			if (dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK) {
				return;
			}

			AbstractProject project = (AbstractProject)CreateProject_F7000();
			project.HmiDevice = HmiManager.Hmi.GetHmi(dlg.HmiID);
			if (project.ShowNewProjectWizard(Form.ActiveForm)) {
				ps.AddProject(project);
				// Relies on the wizard leaving at least one screen, since Screens[0] is opened.
				ShowDesignSurfaceArgs args = new ShowDesignSurfaceArgs(project, project.Screens[0], null);
				actionService["ActShowDesignSurface"].Run(args);
				return;
			}
			project.CloseProject();
		}
	}
}
