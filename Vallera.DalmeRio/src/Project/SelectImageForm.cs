/*
 * Wraps ImageManagerPanel in an OK/Cancel dialog for choosing a project image and exposes the
 * panel's project and selected item as its own properties. One shared instance is created lazily
 * through Default. Double-clicking the list clicks OK, and both buttons close the dialog through
 * their DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using System.Resources;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// Summary description for SelectImageForm.
	/// </summary>
	public class SelectImageForm : XtraForm, IRedrawAllContent
	{
		private ImageManagerPanel imageManagerPanel1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private System.ComponentModel.Container components = null;
		private static SelectImageForm _default;

		public static SelectImageForm Default
		{
			get
			{
				// The instance is created on first use and then reused, so Project and
				// SelectedItem keep their values between showings unless they are set again.
				if(_default == null)
					_default = new SelectImageForm();
				return _default;
			}
		}

		public IProject Project
		{
			get{ return imageManagerPanel1.Project; }
			set{ imageManagerPanel1.Project = value; }
		}

		public string SelectedItem
		{
			get{ return imageManagerPanel1.SelectedItem; }
			set{ imageManagerPanel1.SelectedItem = value; }
		}

		public SelectImageForm()
		{
			InitializeComponent();
			this.DoubleClick += new EventHandler(imageManagerPanel1.ImageManagerPanel_DoubleClick);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.imageManagerPanel1 = new ImageManagerPanel();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// imageManagerPanel1
			// 
			this.imageManagerPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.imageManagerPanel1.Location = new System.Drawing.Point(8, 7);
			this.imageManagerPanel1.Name = "imageManagerPanel1";
			this.imageManagerPanel1.Project = null;
			this.imageManagerPanel1.Size = new System.Drawing.Size(621, 409);
			this.imageManagerPanel1.SelectedItem = null;
			this.imageManagerPanel1.TabIndex = 0;
			this.imageManagerPanel1.OnDoubleClickList += new System.EventHandler(this.imageManagerPanel1_OnDoubleClickList);
			// 
			// simpleButton1
			// 
			this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton1.Location = new System.Drawing.Point(552, 424);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(72, 32);
			this.simpleButton1.TabIndex = 1;
			this.simpleButton1.Text = "Cancel";
			// 
			// simpleButton2
			// 
			this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton2.Location = new System.Drawing.Point(472, 424);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(72, 32);
			this.simpleButton2.TabIndex = 2;
			this.simpleButton2.Text = "OK";
			// 
			// SelectImageForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(636, 462);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.imageManagerPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "SelectImageForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "專案圖庫";
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SelectImageForm_Layout);
			this.ResumeLayout(false);

		}
#endregion

		public void RedrawAllContent()
		{
			ResourceService rss = (ResourceService)ServiceManager.GetService("ResourceService");
			// Returns before any change when the resource service is unavailable, so the designer
			// texts stay in place.
			if(rss == null)
				return;
			ResourceManager resource = rss.CreateResourceManager("ImageManager.ImageManager");
			this.Text = resource.GetString ("ImageManager");

			this.simpleButton1.Text = CommonString.GetString("Cancel");
			this.simpleButton2.Text = CommonString.GetString("OK");
			resource.ReleaseAllResources();

			imageManagerPanel1.RedrawAllContent();
		}

		private void SelectImageForm_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Runs on every layout pass, so the texts are localized again whenever the form lays
			// out.
			RedrawAllContent();
		}

		private void imageManagerPanel1_OnDoubleClickList(object sender, System.EventArgs e)
		{
			// Raises the OK button's click, which closes a modally shown dialog with
			// DialogResult.OK.
			simpleButton2.PerformClick();
		}
	}
}
