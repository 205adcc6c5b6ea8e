/*
 * Shows a dialog that hosts a port's own settings panel above an OK/Cancel bar. The constructor
 * takes the panel from the CommSetting's PortProperties, places it in the fill panel and sizes the
 * form to it. RedrawAllContent then localizes the texts and spreads the configured font through
 * all nested controls. OK has the panel store its values before closing; Cancel only closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using System.Resources;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Summary description for PortSetupForm.
	/// </summary>
	public class PortSetup : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
	{
		const string resNameSpace = "Vallera.DalmeRio.Project.Manager.ConnectManager.UI.Resource.";

		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.PanelControl panelControl2;

		CommSetting faport;
		Control fctr;

		public PortSetup(Vallera.DalmeRio.Device.CommSetting aport)
		{
			// Must run first, because panelControl1 and panelControl2 are created here and the
			// next lines use them.
			InitializeComponent();
			faport= aport;
			fctr = aport.PortProperties.GetControlPanl;
			fctr.Parent = panelControl2;
			fctr.Top = 0;
			fctr.Left = 0;
			// The client area fits the hosted panel plus the button bar; for example, a 300x200
			// panel with the 37-pixel bar gives 300x237.
			this.ClientSize = new Size(fctr.Width, fctr.Height+panelControl1.Height);
			this.RedrawAllContent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortSetup));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.simpleButton2);
			this.panelControl1.Controls.Add(this.simpleButton1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 314);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(347, 37);
			this.panelControl1.TabIndex = 0;
			// 
			// simpleButton2
			// 
			this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
			this.simpleButton2.Location = new System.Drawing.Point(255, 5);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(90, 28);
			this.simpleButton2.TabIndex = 2;
			this.simpleButton2.Text = "Cancel";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// simpleButton1
			// 
			this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
			this.simpleButton1.Location = new System.Drawing.Point(159, 5);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(90, 27);
			this.simpleButton1.TabIndex = 1;
			this.simpleButton1.Text = "OK";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// panelControl2
			// 
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(347, 314);
			this.panelControl2.TabIndex = 1;
			// 
			// PortSetup
			// 
			this.ClientSize = new System.Drawing.Size(347, 351);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MinimumSize = new System.Drawing.Size(270, 230);
			this.Name = "PortSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Port Settings";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.ResumeLayout(false);

		}
#endregion

		private void simpleButton2_Click(object sender, System.EventArgs e)
		{
			//取消
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			//繼續
			((IUiControl)fctr).StoreValueToData();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		public void RedrawAllContent()
		{
			// ********** 將設定檔設定狀態帶出
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string filename = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res = new ResourceManager(filename, this.GetType().Assembly);
			this.Text = res.GetString ("PortSetup_TITLE");
			simpleButton1.Text = res.GetString ("OK_BTN");
			simpleButton2.Text = res.GetString ("Cancel_BTN");
			this.Font = new Font((string)ps.GetProperty("SystemFontName", "Tahoma"), this.Font.Size);

			UpdateAllFont(this.Controls);
			if (fctr is IRedrawAllContent)
			{
				((IRedrawAllContent)fctr).RedrawAllContent();
			}
		}
		
		private void UpdateAllFont(Control.ControlCollection list)
		{
			foreach(Control ctrl in list)
			{
				// A control already using the form font keeps it; any other control takes the
				// form's font name but keeps its own size.
				if (ctrl.Font.Equals(this.Font))
					ctrl.Font = this.Font;
				else
					ctrl.Font = new Font(this.Font.Name, ctrl.Font.Size);
				if (ctrl.Controls.Count > 0)
					UpdateAllFont(ctrl.Controls);
			}
		}
	}
}
