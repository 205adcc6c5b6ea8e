/*
 * Builds a settings dialog from two FieldEditorPanel editors: one over the F7Project's Settings,
 * filling the form, and one over the backlight data taken from BackLightControlManager, docked at
 * the bottom under a caption and above a Close button. Each panel's Changed event marks the
 * project unsaved, and the backlight panel also hands its edited structure back to the manager
 * through Updata.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// Dialog for the project settings (ProjectSettingManager) and the backlight control
	/// (BackLightControlManager): every value is written to the project as soon as it is changed.
	/// </summary>
	public class ProjectSetting : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;

		public ProjectSetting(IProject project)
		{
			_project = project;
			this.Text = "Project Setting";
			this.ClientSize = new Size(380, 560);
			this.StartPosition = FormStartPosition.CenterParent;
			// The cast requires an F7Project; any other IProject throws InvalidCastException here.
			FieldEditorPanel panel = new FieldEditorPanel(((F7Project)project).Settings, project);
			panel.Dock = DockStyle.Fill;
			panel.Changed += delegate { _project.ProjectSaved = false; };
			BackLightControlManager manager = (BackLightControlManager)project.GetManager("BackLightControlManager");
			BackLightStructure backLight = manager.GetData();
			FieldEditorPanel light = new FieldEditorPanel(backLight, project);
			light.Dock = DockStyle.Bottom;
			light.Height = 64;
			// The same backLight instance the panel edits is passed to Updata on every change.
			light.Changed += delegate { manager.Updata(backLight); _project.ProjectSaved = false; };
			Label caption = new Label();
			caption.Text = "Backlight control";
			caption.Dock = DockStyle.Bottom;
			Button close = new Button();
			close.Text = "Close";
			close.Dock = DockStyle.Bottom;
			close.DialogResult = DialogResult.OK;
			// Add order sets the layout: WinForms docks the last-added control first, so Close
			// sits lowest, the backlight panel above it, its caption above that, and the Fill
			// panel takes the rest.
			this.Controls.Add(panel);
			this.Controls.Add(caption);
			this.Controls.Add(light);
			this.Controls.Add(close);
		}
	}
}
