/*
 * Hosts a ConnectsEditor for a project's connections inside a form with six buttons that forward
 * new, edit, delete, copy, paste and cut to it. The project constructor chains to the
 * parameterless one so the designer creates CEditor before the project is handed to it. It then
 * subscribes to the project's Closed event so the form closes with the project, and applies
 * localised text. RedrawAllContent also cascades to CEditor and sets the font of every control
 * from the configured system font.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{
	public class ConnectEditor : DevExpress.XtraEditors.XtraForm,IRedrawAllContent,IBaseEditing
	{
		/// <summary>
		/// Base name of the localised string resources; the UI language is appended to pick the
		/// resource set.
		/// </summary>
		private const string resNameSpace = "Vallera.DalmeRio.Project.GuiEditor.ConnectView.Resource.";
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraEditors.SimpleButton simpleButton4;
		private DevExpress.XtraEditors.SimpleButton simpleButton5;
		private DevExpress.XtraEditors.SimpleButton simpleButton6;
		private IProject fProject=null;
		ConnectsEditor CEditor;
		private DevExpress.XtraEditors.PanelControl panelControl1;

		/// <summary>
		/// The project must not be null, as its Closed event is subscribed straight away.
		/// </summary>
		public ConnectEditor(IProject project):this()
		{
			fProject=project;
            fProject.Closed +=new EventHandler(ip_Closed);
			CEditor.Project=project;
			this.RedrawAllContent();
		}
		public ConnectEditor()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form 設計工具產生的程式碼

		/// <summary>
		/// 此為設計工具所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectEditor));
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
			this.CEditor = new ConnectsEditor();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(5, 4);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(70, 30);
			this.simpleButton1.TabIndex = 1;
			this.simpleButton1.Text = "新增";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(85, 4);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(70, 30);
			this.simpleButton2.TabIndex = 2;
			this.simpleButton2.Text = "編輯";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// simpleButton3
			// 
			this.simpleButton3.Location = new System.Drawing.Point(165, 4);
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new System.Drawing.Size(70, 30);
			this.simpleButton3.TabIndex = 3;
			this.simpleButton3.Text = "刪除";
			this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
			// 
			// simpleButton4
			// 
			this.simpleButton4.Location = new System.Drawing.Point(245, 4);
			this.simpleButton4.Name = "simpleButton4";
			this.simpleButton4.Size = new System.Drawing.Size(70, 30);
			this.simpleButton4.TabIndex = 4;
			this.simpleButton4.Text = "複製";
			this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
			// 
			// simpleButton5
			// 
			this.simpleButton5.Location = new System.Drawing.Point(325, 4);
			this.simpleButton5.Name = "simpleButton5";
			this.simpleButton5.Size = new System.Drawing.Size(70, 30);
			this.simpleButton5.TabIndex = 5;
			this.simpleButton5.Text = "貼上";
			this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
			// 
			// simpleButton6
			// 
			this.simpleButton6.Location = new System.Drawing.Point(405, 4);
			this.simpleButton6.Name = "simpleButton6";
			this.simpleButton6.Size = new System.Drawing.Size(70, 30);
			this.simpleButton6.TabIndex = 6;
			this.simpleButton6.Text = "剪下";
			this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
			// 
			// CEditor
			// 
			this.CEditor.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.CEditor.Location = new System.Drawing.Point(0, 36);
			this.CEditor.Name = "CEditor";
			this.CEditor.Project = null;
			this.CEditor.Size = new System.Drawing.Size(482, 360);
			this.CEditor.TabIndex = 7;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.simpleButton5);
			this.panelControl1.Controls.Add(this.simpleButton6);
			this.panelControl1.Controls.Add(this.simpleButton1);
			this.panelControl1.Controls.Add(this.simpleButton2);
			this.panelControl1.Controls.Add(this.CEditor);
			this.panelControl1.Controls.Add(this.simpleButton3);
			this.panelControl1.Controls.Add(this.simpleButton4);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(480, 392);
			this.panelControl1.TabIndex = 8;
			this.panelControl1.Text = "panelControl1";
			// 
			// ConnectEditor
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(480, 392);
			this.Controls.Add(this.panelControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConnectEditor";
			this.Text = "Connections";
			this.Load += new System.EventHandler(this.ConnectEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public IProject Project
		{
			get { return fProject; }
			// Setting the project here only hands it to CEditor; unlike the constructor it neither
			// subscribes to Closed nor redraws the text.
			set 
			{
				fProject=value;
				CEditor.Project=fProject;
			}
		}
   
		/// <summary>
		/// Each IBaseEditing member on this form returns false; editing actions reach CEditor
		/// through the button handlers below.
		/// </summary>
		public bool IsPaste()
		{
			return false;
		}
		public bool Copy()
		{
		
			return false;
		}
		public bool Cut()
		{
		
			return false;
		}
		public bool IsCut()
		{
		
		
			return false;
		}
		public bool IsCopy()
		{
		
		
			return false;
		}
		public bool Delete()
		{
			return false;
		}

		public bool IsDelete()
		{
			return false;
		}
		public bool Paste()
		{
			return false;
		}
		#region 新增 編輯 刪除 複製 貼上
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			CEditor.New_Action();
		}
		private void simpleButton2_Click(object sender, System.EventArgs e)
		{
			CEditor.Edit_Action();
		}
		private void simpleButton3_Click(object sender, System.EventArgs e)
		{
			CEditor.Delect_Action();
		}
		private void simpleButton4_Click(object sender, System.EventArgs e)
		{
			CEditor.Copy_Action();
		}
		private void simpleButton5_Click(object sender, System.EventArgs e)
		{
			CEditor.Past_Action();
		}
		private void simpleButton6_Click(object sender, System.EventArgs e)
		{
			CEditor.Cut_Action();
		}

		#endregion

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			this.CEditor.New_Action();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
		
			this.CEditor.Edit_Action();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.CEditor.Delect_Action();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.CEditor.Copy_Action();
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			this.CEditor.Past_Action();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			this.CEditor.Cut_Action();
		}
		#region 接受project的訊息從這裡作連線
		private void ip_Closed(object sender, System.EventArgs e)
		{
	 
			this.Close();
		}
		#endregion

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			IPropertyService ps=(IPropertyService)ServiceManager.GetService("PropertyService");

			string file=resNameSpace+ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res=new ResourceManager(file,this.GetType().Assembly);
			this.Text=res.GetString("Title");
			this.simpleButton1.Text=res.GetString("New_BTN");
			this.simpleButton2.Text=res.GetString("Edit_BTN");
			this.simpleButton3.Text=res.GetString("Delect_BTN");
			this.simpleButton4.Text=res.GetString("Copy_BTN");
			this.simpleButton5.Text=res.GetString("Past_BTN");
			this.simpleButton6.Text=res.GetString("Cut_BTN");
			this.CEditor.RedrawAllContent();
			
			// The font family comes from the SystemFontName property, defaulting to Tahoma, while
			// the form keeps its current size.
			Font=new Font((string)ps.GetProperty("SystemFontName","Tahoma"),this.Font.Size);
			UpdateAllFont(Controls);
		}
		/// <summary>
		/// Walks the control tree depth first. A control whose font equals the form's takes the
		/// form's font; any other keeps its own size but switches to the form's family, so a
		/// 12-point title stays 12 points in the new family.
		/// </summary>
		private void UpdateAllFont(Control.ControlCollection list)
		{
			foreach(Control c in list)
			{
				if(c.Font.Equals(this.Font))
					c.Font=this.Font;
				else
					c.Font=new Font(this.Font.Name,c.Font.Size);
				if(c.Controls!=null && c.Controls.Count>0)
					UpdateAllFont(c.Controls);
			}
		}
		#endregion

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
		}

		private void ConnectEditor_Load(object sender, System.EventArgs e)
		{
	 
		}

		private void protocolSelect2_Load(object sender, System.EventArgs e)
		{
		 
		}
	}
}
