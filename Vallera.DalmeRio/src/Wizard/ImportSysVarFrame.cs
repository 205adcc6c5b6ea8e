using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Wizard
{
	/// <summary>
	/// Wizard page that asks whether the panel's system variables are imported into the new
	/// project. Tag holds the page title.
	/// </summary>
	public class ImportSysVarFrame : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		private CheckBox chkImport;
		private Label lblNote;
		private F7Project _project;

		public ImportSysVarFrame(F7Project project)
		{
			_project = project;
			this.chkImport = new CheckBox();
			this.lblNote = new Label();
			this.SuspendLayout();
			this.chkImport.SetBounds(12, 16, 420, 24);
			this.chkImport.Checked = true;
			this.lblNote.SetBounds(30, 44, 410, 60);
			this.Controls.Add(this.chkImport);
			this.Controls.Add(this.lblNote);
			this.Size = new Size(460, 210);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// True when the system variables are to be imported.
		/// </summary>
		public bool ImportSysVar
		{
			get { return this.chkImport.Checked; }
		}

		public void RedrawAllContent()
		{
			string resLocation = "Vallera.DalmeRio.Project.NewProjectWizard." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(resLocation, GetType().Assembly);
			this.Tag = res.GetString("ImportSysVar");
			this.chkImport.Text = res.GetString("ImportSysVarCheck");
			this.lblNote.Text = res.GetString("ImportSysVarNote");
			res.ReleaseAllResources();
		}
	}
}
