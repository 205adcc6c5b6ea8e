/*
 * Hosts an ImageManagerPanel that fills a form for one project, and closes itself when that
 * project raises Closed. The constructor needs a non-null project, hands it to the panel and
 * subscribes to Closed. Dispose clears the panel's project and unsubscribes, so the project's
 * event no longer holds the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// PrjImageViewForm 的摘要描述。
	/// </summary>
	public class PrjImageViewForm : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
	{
		private ImageManagerPanel imageManagerPanel1;

		private System.ComponentModel.Container components;

		private IProject _project = null;
		public IProject Project{
			get{return _project;}
		}

		public PrjImageViewForm(IProject project)
		{
			//
			// Windows 窗體設計器支援的必要項
			//
			InitializeComponent();

			_project = project;
			imageManagerPanel1.Project = project;
			_project.Closed += new EventHandler(_project_Closed);
			// Sets the title and panel text in the current UI language before the form is shown.
			this.RedrawAllContent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				imageManagerPanel1.Project = null;
				_project.Closed -= new EventHandler(_project_Closed);
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗體設計器產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrjImageViewForm));
			this.imageManagerPanel1 = new Vallera.DalmeRio.Project.F7000.ImageManagerPanel();
			this.SuspendLayout();
			// 
			// imageManagerPanel1
			// 
			this.imageManagerPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageManagerPanel1.Location = new System.Drawing.Point(0, 0);
			this.imageManagerPanel1.Name = "imageManagerPanel1";
			this.imageManagerPanel1.Project = null;
			this.imageManagerPanel1.SelectedItem = null;
			this.imageManagerPanel1.Size = new System.Drawing.Size(628, 421);
			this.imageManagerPanel1.TabIndex = 0;
			// 
			// PrjImageViewForm
			// 
			this.ClientSize = new System.Drawing.Size(628, 421);
			this.Controls.Add(this.imageManagerPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PrjImageViewForm";
			this.Text = "PrjImageViewForm";
			this.ResumeLayout(false);

		}
		#endregion

		#region IRedrawAllContent 成員
		public void RedrawAllContent(){
			IPropertyService propService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resBase = "Vallera.DalmeRio.Project.GuiEditor.ProjectImageView.Resource." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager(resBase, this.GetType().Assembly);
			this.Text = resMgr.GetString("Title");
			imageManagerPanel1.RedrawAllContent();
			// The title has been read by now, so the cached resource sets can be released.
			resMgr.ReleaseAllResources();
		}

		#endregion

		private void _project_Closed(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
