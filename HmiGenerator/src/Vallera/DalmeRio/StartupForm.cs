using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Properties;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio
{
	public class StartupForm : XtraForm,IRedrawAllContent
	{
		private Vallera.DalmeRio.UI.LevelUI levelUI1;
		private LinkLabel linkLabel1;
		private LinkLabel linkLabel2;
		private Label label1;
		private Panel panel1;
		private System.ComponentModel.Container components = null;
		public StartupForm()
		{
			InitializeComponent();
			
			levelUI1.DoubleClick+=new EventHandler(levelUI1_DoubleClick);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));
			this.levelUI1 = new Vallera.DalmeRio.UI.LevelUI();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// levelUI1
			// 
			this.levelUI1.BatchEnable = false;
			this.levelUI1.Degree = 0F;
			this.levelUI1.Dock = System.Windows.Forms.DockStyle.Top;
			this.levelUI1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)), System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.levelUI1.ForeColor = System.Drawing.Color.OrangeRed;
			this.levelUI1.Hatch = 2;
			this.levelUI1.LevelEnable = true;
			this.levelUI1.LevelFirstColor = System.Drawing.Color.Moccasin;
			this.levelUI1.LevelLastColor = System.Drawing.Color.Empty;
			this.levelUI1.Location = new System.Drawing.Point(0, 0);
			this.levelUI1.Name = "levelUI1";
			this.levelUI1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.levelUI1.Size = new System.Drawing.Size(632, 64);
			this.levelUI1.TabIndex = 0;
			this.levelUI1.Text = "歡迎使用Creator";
			this.levelUI1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.linkLabel1.Location = new System.Drawing.Point(10, 10);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(89, 20);
			this.linkLabel1.TabIndex = 1;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "建立新專案";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.linkLabel2.Location = new System.Drawing.Point(10, 56);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(73, 20);
			this.linkLabel2.TabIndex = 2;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "開啟專案";
			this.linkLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(10, 442);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(430, 74);
			this.label1.TabIndex = 3;
			this.label1.Text = "Version:1.0.0";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.linkLabel2);
			this.panel1.Controls.Add(this.linkLabel1);
			this.panel1.Location = new System.Drawing.Point(10, 74);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(430, 358);
			this.panel1.TabIndex = 5;
			// 
			// StartupForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(632, 530);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.levelUI1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "StartupForm";
			this.ShowInTaskbar = false;
			this.Text = "StartupForm";
			this.Load += new System.EventHandler(this.StartupForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region IRedrawAllContent 成員

		/// <summary>
		/// Loads a resource set named by a fixed prefix plus the UI language; for example, a
		/// language of "en" gives "HmiGenerator.Form.StartupForm.Resource.en". The Caption string
		/// is used as a format string, with ProductName filling {0}.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            String resourceFileName = "HmiGenerator.Form.StartupForm.Resource.";
            resourceFileName += ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res = new ResourceManager(resourceFileName, this.GetType().Assembly);
			this.Text = res.GetString("Title");
			levelUI1.Text = String.Format(res.GetString("Caption"),AppConfigService.Properties["ProductName"]);
			linkLabel1.Text = res.GetString("Action1");
			linkLabel2.Text = res.GetString("Action2");
		}

		#endregion





		private void levelUI1_DoubleClick(object sender, EventArgs e)
		{
		}

		private void StartupForm_Load(object sender, System.EventArgs e)
		{
			
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			String versionText = String.Format("Product Version:{0}",AppConfigService.Properties["VersionString"]);
			versionText += "\n" + AppConfigService.Properties["Copyright"];
			label1.Text = versionText;
			RedrawAllContent();
			
			// When the OpenProjectHistory property is missing, an empty list is the default. The
			// cast to String[] requires every entry to be a string.
			ArrayList history = (ArrayList)ps.GetProperty("OpenProjectHistory",new ArrayList());
			String[] paths = (String[])history.ToArray(typeof(String));
			// Positions inside panel1. The first row sits at y=80, and each later row goes one
			// link height plus 8 pixels lower.
			int left = 48;
			int y = 80;
			// Walked from the end so the most recently added project is listed first. Iterates a
			// copied array, so removing from history inside the loop is allowed.
			for(int i=paths.Length-1;i>=0;i--)
			{
				String path = paths[i];
				if(System.IO.File.Exists(path))
				{
					Label dateLabel = new Label();
					dateLabel.Text = System.IO.File.GetLastWriteTime(path).ToString();
					dateLabel.AutoSize = true;
					dateLabel.Location = new Point(left, y);
					dateLabel.Parent = this.panel1;
					LinkLabel pathLink = new LinkLabel();
					pathLink.AutoSize = true;
					pathLink.Text = path;
					// Placed after the AutoSize date label has its width, leaving a 16 pixel gap; e.g.
					// a 120 wide date puts the link at x=184.
					pathLink.Location = new Point(left + dateLabel.Width + 16, y);
					pathLink.Parent = this.panel1;
					pathLink.LinkClicked += new LinkLabelLinkClickedEventHandler(label_LinkClicked);
					// For example, a link 20 pixels tall moves the next row from y=80 to y=108.
					y += pathLink.Height + 8;
				}
				else 
				{
					// Only the history list obtained above is changed, and a missing file gets no
					// row, so the rows below it move up.
					history.Remove(path);
				}
			}			
		}

        /// <summary>
        /// Starts a new project through the ActNewProject command, passing no parameter.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			actionService["ActNewProject"].Run(null);
		}

        private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			actionService["ActOpenProject"].Run(null);
		}

        private void label_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			LinkLabel label = sender as LinkLabel;
			// The link's text is the full file path, so it is passed to ActOpenProject as the
			// project to open.
			actionService["ActOpenProject"].Run(label.Text);
		}
	}
}
