/*
 * A tool window that hosts the part library view and redraws its caption and content whenever the
 * workbench language changes. The constructor subscribes to the workbench LanguageChanged event,
 * and Dispose removes that subscription. Closing is cancelled and the form is hidden instead, so
 * the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

using DevExpress.XtraEditors;

namespace Vallera.DalmeRio
{
	public class LibraryForm : XtraForm, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private PartLibraryView partLibraryView1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public LibraryForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// 
			// 언어 변경 이벤트
			//
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ws.LanguageChanged += new EventHandler(ws_LanguageChanged);
		}

			/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// 
				// 언어 변경 이벤트
				// 
				WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
				// A new delegate for the same target and method compares equal, so this removes
				// the handler that the constructor added.
				ws.LanguageChanged -= new EventHandler(ws_LanguageChanged);

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.partLibraryView1 = new Vallera.DalmeRio.PartLibraryView();
			this.SuspendLayout();
			// 
			// partLibraryView1
			// 
			this.partLibraryView1.AutoScroll = true;
			this.partLibraryView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.partLibraryView1.Location = new System.Drawing.Point(0, 0);
			this.partLibraryView1.Name = "partLibraryView1";
			this.partLibraryView1.Size = new System.Drawing.Size(496, 406);
			this.partLibraryView1.TabIndex = 0;
			// 
			// LibraryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(496, 406);
			this.Controls.Add(this.partLibraryView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LibraryForm";
			this.ShowInTaskbar = false;
			this.Text = "LibraryForm";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.LibraryForm_Closing);
			this.ResumeLayout(false);

		}
		#endregion
		public void RedrawAllContent()
		{
			IResourceService rs = (IResourceService)ServiceManager.GetService("ResourceService") ;
			// The caption comes from the Pad resource set under the PartLibView key, and the
			// manager's cached resources are released once it has been read.
			ResourceManager rm = rs.CreateResourceManager("Pad");
			this.Text = rm.GetString("PartLibView");
			rm.ReleaseAllResources();   

			// The hosted view is redrawn after the form's own caption, so both follow the current
			// language.
			this.partLibraryView1.RedrawAllContent();
		}
		
		private void ws_LanguageChanged(object sender, EventArgs e)
		{
			RedrawAllContent();
		}

		private void LibraryForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling keeps the form and its view alive, and hiding it lets the same window
			// reappear later with its state intact.
			e.Cancel = true;
			this.Hide();
		}
	}
}
