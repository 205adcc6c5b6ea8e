/*
 * Provides a window that fills itself with one FrameControlElement bound to a project. The window
 * closes when the project raises Closed. RedrawAllContent sets the title from a resource chosen by
 * the UI language and applies the configured system font name to all nested controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System.Resources;
using System.Reflection;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// FrameControlEditor 的摘要描述。
	/// </summary>
	public class ScreenControlEditor : DevExpress.XtraEditors.XtraForm,IRedrawAllContent
	{
		#region Windows Form 設計工具產生的變數
		private const string ResourceSpace = "Vallera.DalmeRio.Project.GuiEditor.ScreenControlView.Resource.";
		private System.ComponentModel.Container components = null;
		#endregion
		private FrameControlElement frameControlElement1;
		private IProject		_ip=null;
		public ScreenControlEditor(IProject project)
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
			_ip = project;
			// This subscription is removed again in Dispose. Removing it with a new delegate for
			// the same method on this instance works because delegates compare by target and
			// method.
			_ip.Closed +=new EventHandler(_ip_Closed);

			this.frameControlElement1.Project = _ip;
			RedrawAllContent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				_ip.Closed -=new EventHandler(_ip_Closed);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(ScreenControlEditor));
			this.frameControlElement1 = new Vallera.DalmeRio.Project.F7000.FrameControlElement();
			this.SuspendLayout();
			// 
			// frameControlElement1
			// 
			this.frameControlElement1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameControlElement1.Location = new System.Drawing.Point(0, 0);
			this.frameControlElement1.Name = "frameControlElement1";
			this.frameControlElement1.Size = new System.Drawing.Size(512, 341);
			this.frameControlElement1.TabIndex = 0;
			// 
			// FrameControlEditor
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 341);
			this.Controls.Add(this.frameControlElement1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrameControlEditor";
			this.Text = "FrameControlEditor";
			this.Activated += new System.EventHandler(this.FrameControlEditor_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 獲得或設定所屬的專案檔
		/// </summary>
		public IProject IProject
		{
			get { return _ip;}
			set { _ip= value;}
		}


		private void FrameControlEditor_Activated(object sender, System.EventArgs e)
		{
			this.frameControlElement1.Refresh();
		}
		private void _ip_Closed(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#region IRedrawAllContent 成員

		/// <summary>
		/// The resource base name is ResourceSpace followed by the current UiLanguage. The form's
		/// Font is replaced before UpdateAllFont runs, so the children are compared with the new
		/// font.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService propService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resourceName = ScreenControlEditor.ResourceSpace+ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resource = new ResourceManager(resourceName,this.GetType().Assembly);
			this.Text = resource.GetString("FormTitle");
			this.frameControlElement1.RedrawAllContent();
			this.Font = new Font(
				(String)propService.GetProperty("SystemFontName","Tahoma"),
				this.Font.Size);
			this.UpdateAllFont(this.Controls);
		}
		/// <summary>
		/// Controls whose font equals the form's get the form's own Font object. The others keep
		/// their size but take the form's font name; for example, an Arial 12 control becomes
		/// Tahoma 12 when the form uses Tahoma. The method recurses into any control that has
		/// children.
		/// </summary>
		private void UpdateAllFont(Control.ControlCollection list) 
		{
			foreach (Control control in list)
			{
				if (control.Font.Equals(this.Font)) 
				{
					control.Font = this.Font;
				} 
				else 
				{
					control.Font = new Font(this.Font.Name, control.Font.Size);                                        
				}
				//遇到容器繼續下一層
				if (control.Controls.Count>0)
				{
					this.UpdateAllFont(control.Controls);
				}
			}
		}
		#endregion
	}
	public class LanguageStructure
	{
		public int				ChoiceLang;
		public int				LangCode;		

	}
	public class GridStructure
	{
		public System.Guid		Index;
		public string			Name;
		public string			Mode;
		public string			TagName;
		public int				RecordCount;
		public string			Comment;
	}
}
