/*
 * Wizard page that hosts a ConnectsEditor bound to the project, with New, Edit and Delete buttons
 * that forward to the editor. RedrawAllContent refreshes the editor, then reloads the page's Tag
 * and the button captions from a resource set chosen by the workbench UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;


using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Wizard {
    public class ConnectionFrame : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent {
        private Project.F7000.ConnectsEditor connectsEditor1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent sets the editor's Project to null, so the project has to be assigned
		/// after it.
		/// </summary>
		public ConnectionFrame(Project.IProject project) {
            InitializeComponent();

            connectsEditor1.Project = project;            
		}

		/// <summary>
		/// Disposes the designer's component container before the base control cleans up.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
					
		#region Windows Form Designer generated code
		/// <summary>
		/// The editor fills 620x424 and is anchored on all sides. The three 76x28 buttons sit in a
		/// row at y 424, anchored bottom-right so they follow the lower-right corner when the page
		/// is resized.
		/// </summary>
		private void InitializeComponent() {
            this.connectsEditor1 = new Vallera.DalmeRio.Project.F7000.ConnectsEditor();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // connectsEditor1
            // 
            this.connectsEditor1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.connectsEditor1.Location = new System.Drawing.Point(0, 0);
            this.connectsEditor1.Name = "connectsEditor1";
            this.connectsEditor1.Project = null;
            this.connectsEditor1.Size = new System.Drawing.Size(620, 424);
            this.connectsEditor1.TabIndex = 0;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(372, 424);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(76, 28);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "New";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor =     ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButton2.Location = new System.Drawing.Point(456, 424);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(76, 28);
            this.simpleButton2.TabIndex = 2;
            this.simpleButton2.Text = "Edit";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Anchor =    ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.simpleButton3.Location = new System.Drawing.Point(540, 424);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(76, 28);
            this.simpleButton3.TabIndex = 3;
            this.simpleButton3.Text = "Delete";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // ConnectionFrame
            // 
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.connectsEditor1);
            this.Name = "ConnectionFrame";
            this.Size = new System.Drawing.Size(624, 456);
            this.Load += new System.EventHandler(this.ConnectionFrame_Load);
            this.ResumeLayout(false);

        }
		#endregion

        #region IRedrawAllContent Members

        public void RedrawAllContent() {
            // The editor is refreshed before the captions are reloaded.
            this.connectsEditor1.RedrawAllContent();
            PropertyService properService = (PropertyService)ServiceManager.GetService("PropertyService");

            string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
            // For example, a UiLanguage of "CHT" gives
            // "Vallera.DalmeRio.Project.NewProjectWizard.CHT".
            string resLocation = "Vallera.DalmeRio.Project.NewProjectWizard." + uiLanguage;
            System.Resources.ResourceManager res_mgr = new System.Resources.ResourceManager(resLocation, GetType().Assembly);

            // Tag receives the localized page title; GetString returns null when a key is missing.
            this.Tag = res_mgr.GetString("Connection");
            simpleButton1.Text = res_mgr.GetString("ConnectNew");
            simpleButton2.Text = res_mgr.GetString("ConnectEdit");
            simpleButton3.Text = res_mgr.GetString("ConnectRemove");
            // A new ResourceManager is built on every call, and its resources are released before
            // returning.
            res_mgr.ReleaseAllResources();
        }

        #endregion

        

        /// <summary>
        /// New, Edit and Delete each forward directly to the matching ConnectsEditor action.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e) {
            this.connectsEditor1.New_Action();
        }

        private void simpleButton2_Click(object sender, System.EventArgs e) {
            this.connectsEditor1.Edit_Action();
        }

        private void simpleButton3_Click(object sender, System.EventArgs e) {
            this.connectsEditor1.Delect_Action();
        }

        private void ConnectionFrame_Load(object sender, System.EventArgs e) {
        }
    }
}
