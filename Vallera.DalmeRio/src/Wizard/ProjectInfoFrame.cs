/*
 * Builds a wizard page of three labelled text boxes placed at fixed bounds, with the defaults
 * Project1 and 1.0.0. It fills the captions and the page title from the wizard's resources for the
 * current UI language. Callers read the entries through the three properties: name and version
 * come back trimmed, and the description as typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Wizard
{
	/// <summary>
	/// Wizard page for the project's name, description and version. Tag holds the page title.
	/// </summary>
	public class ProjectInfoFrame : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private Label lblName;
		private Label lblDescribe;
		private Label lblVersion;
		private TextBox txtName;
		private TextBox txtDescribe;
		private TextBox txtVersion;

		public ProjectInfoFrame()
		{
			this.lblName = new Label();
			this.lblDescribe = new Label();
			this.lblVersion = new Label();
			this.txtName = new TextBox();
			this.txtDescribe = new TextBox();
			this.txtVersion = new TextBox();
			// Layout is suspended while the fixed bounds are set, and ResumeLayout(false) then
			// skips an immediate layout pass.
			this.SuspendLayout();
			this.lblName.SetBounds(12, 16, 120, 20);
			this.txtName.SetBounds(140, 14, 300, 20);
			this.txtName.Text = "Project1";
			this.lblVersion.SetBounds(12, 46, 120, 20);
			this.txtVersion.SetBounds(140, 44, 120, 20);
			this.txtVersion.Text = "1.0.0";
			this.lblDescribe.SetBounds(12, 76, 120, 20);
			this.txtDescribe.SetBounds(140, 74, 300, 120);
			this.txtDescribe.Multiline = true;
			this.txtDescribe.ScrollBars = ScrollBars.Vertical;
			this.Controls.AddRange(new Control[] { this.lblName, this.txtName, this.lblVersion, this.txtVersion, this.lblDescribe, this.txtDescribe });
			this.Size = new Size(460, 210);
			this.ResumeLayout(false);
			// Captions are loaded at construction, so the page has text and a title before any
			// later language change calls this again.
			RedrawAllContent();
		}

		public string ProjectName
		{
			get { return this.txtName.Text.Trim(); }
		}

		public string ProjectDescribe
		{
			get { return this.txtDescribe.Text; }
		}

		public string ProjectVersion
		{
			get { return this.txtVersion.Text.Trim(); }
		}

		/// <summary>
		/// Captions from the wizard's resource set of the UI language.
		/// </summary>
		public void RedrawAllContent()
		{
			// The base name ends with the language id, for example ENG when the UiLanguage setting
			// is unset, so each language has its own resource set in this assembly.
			string resLocation = "Vallera.DalmeRio.Project.NewProjectWizard." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(resLocation, GetType().Assembly);
			this.Tag = res.GetString("ProjectInfo");
			this.lblName.Text = res.GetString("ProjectName");
			this.lblVersion.Text = res.GetString("ProjectVersion");
			this.lblDescribe.Text = res.GetString("ProjectDescribe");
			// Cached resource sets are released once the four strings are read; the next call
			// loads them again.
			res.ReleaseAllResources();
		}
	}
}
