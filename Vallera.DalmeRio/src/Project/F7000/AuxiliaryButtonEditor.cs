/*
 * Dialog for editing one page's assist button. The combo box picks Global (index 0) or Local
 * (index 1), which sets the local button's Enable flag and shows either the matching global button
 * or the local one in the function editor panel. SetData must be called to bind the project, look
 * up the manager and the global button, and fill the controls. _updateFlag keeps the combo handler
 * from changing Enable while code sets the selection itself, and the texts come from a resource
 * set chosen by the UI language.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// AuxiliaryButtonEditor 的摘要描述。
	/// </summary>
	public class AuxiliaryButtonEditor : XtraForm
	{
		private DevExpress.XtraEditors.SimpleButton simpleButton5;
		private Vallera.DalmeRio.AssistButtonEditorPanel functionEditorPanel1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AuxiliaryButtonEditor()
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
			
			this.UpdateUiLanguage();
		}

		/// <summary>
		/// 清除任何使用中的資源。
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

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
			this.functionEditorPanel1 = new Vallera.DalmeRio.AssistButtonEditorPanel();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.cbOperation = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.cbOperation.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButton5
			// 
			this.simpleButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton5.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton5.Location = new System.Drawing.Point(436, 420);
			this.simpleButton5.Name = "simpleButton5";
			this.simpleButton5.Size = new System.Drawing.Size(64, 24);
			this.simpleButton5.TabIndex = 8;
			this.simpleButton5.Text = "關閉";
			// 
			// functionEditorPanel1
			// 
			this.functionEditorPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.functionEditorPanel1.Location = new System.Drawing.Point(8, 36);
			this.functionEditorPanel1.Name = "functionEditorPanel1";
			this.functionEditorPanel1.Size = new System.Drawing.Size(492, 376);
			this.functionEditorPanel1.TabIndex = 10;
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(8, 420);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(128, 24);
			this.labelControl1.TabIndex = 10;
			this.labelControl1.Text = "Button: F1";
			// 
			// cbOperation
			// 
			this.cbOperation.Location = new System.Drawing.Point(112, 8);
			this.cbOperation.Name = "cbOperation";
			this.cbOperation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbOperation.Properties.Items.AddRange(new object[] {
																		"Global",
																		"Local"});
			this.cbOperation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbOperation.Size = new System.Drawing.Size(120, 20);
			this.cbOperation.TabIndex = 11;
			this.cbOperation.SelectedIndexChanged += new System.EventHandler(this.cbOperation_SelectedIndexChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(8, 8);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(96, 24);
			this.labelControl2.TabIndex = 12;
			this.labelControl2.Text = "操作區域";
			// 
			// AuxiliaryButtonEditor
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(506, 452);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.cbOperation);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.simpleButton5);
			this.Controls.Add(this.functionEditorPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuxiliaryButtonEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "輔助鍵設定";
			this.Load += new System.EventHandler(this.AuxiliaryButtonEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.cbOperation.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		#region 資料欄位宣告
		
		private IProject _project;
		private AssistButton _localButton;
		private AssistButton _globalButton;
		private AssistButtonManager _manager;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ComboBoxEdit cbOperation;
		
		/// <summary>
		/// While true, cbOperation_SelectedIndexChanged returns at once, so selection changes made
		/// by code do not write to the button.
		/// </summary>
		private bool _updateFlag = false;				//flag
		private string _buttonString = "Button:";			//ui 語系
		#endregion
		
		#region update
		
		private void BeginUpdate()
		{
			this._updateFlag = true;
		}
		
		private void EndUpdate()
		{
			this._updateFlag = false;
		}
		
		private bool IsUpdate
		{
			get{return this._updateFlag;}
		}
		
		#endregion
		
		#region 內部函式

		private void UpdateToUi()
		{
			if(_localButton == null && _globalButton == null)
				return;
				
			BeginUpdate();
			
			// The combo shows Local when the local button is enabled, and the panel then edits the
			// button that matches that selection.
			this.labelControl1.Text = _buttonString + _localButton.KeyName;

			if(_localButton.Enable)
				cbOperation.SelectedIndex = 1;
			else
				cbOperation.SelectedIndex = 0;

			if(cbOperation.SelectedIndex == 0	)
				functionEditorPanel1.SetData(_project,_globalButton);
			else
				functionEditorPanel1.SetData(_project,_localButton);
				
			EndUpdate();
		}
		
		#endregion
		
		#region 公開函式
		
		public void SetData(IProject project,AssistButton localButton)
		{
			_project = project;
			// The manager is found by name, and the global button by the local button's KeyCode.
			// _globalButton is null if no global button has that key.
			_manager = (AssistButtonManager)_project.GetManager("AssistButtonManager");
			
			_localButton = localButton;
			_globalButton = _manager.GetGlobalButton(_localButton.KeyCode);
			
			this.UpdateToUi();
		}
		#endregion

		#region 事件函式
		
		private void AuxiliaryButtonEditor_Load(object sender, System.EventArgs e)
		{
			this.UpdateUiLanguage();
		}

		private void cbOperation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(IsUpdate)
				return;
			
			// A user choice sets Enable directly on the bound local button: index 0 makes it false
			// and any other index makes it true. AssistButtonManager.GetButtonType reads this
			// flag.
			if(cbOperation.SelectedIndex == 0)
				this._localButton.Enable = false;
			else
				this._localButton.Enable = true;
						
			if(_localButton.Enable)
				functionEditorPanel1.SetData(_project,_localButton);
			else
				functionEditorPanel1.SetData(_project,_globalButton);
		}
		#endregion
		
		#region 語系
		private void UpdateUiLanguage()
		{
			// The resource set name ends with the current UI language.
			string appName = "Vallera.DalmeRio.Project.GuiEditor.AssistButtonView.Resource."+ ServiceManager.WorkbenchService.UiLanguage;		
			System.Resources.ResourceManager manager=new System.Resources.ResourceManager(appName, this.GetType().Assembly);
		
			//***Titile
			this.Text = manager.GetString("Title");		
			
			this.labelControl2.Text = manager.GetString("Area");
			this.simpleButton5.Text = manager.GetString("Close");

			// Replacing the combo items and restoring SelectedIndex may raise
			// SelectedIndexChanged, and the update flag stops that from rewriting Enable.
			this.BeginUpdate();		//! combobox 更改　
			   
			int current = this.cbOperation.SelectedIndex;
			this.cbOperation.Properties.Items[0] = manager.GetString("Global");
			this.cbOperation.Properties.Items[1] = manager.GetString("Local");
			this.cbOperation.SelectedIndex = current;
			
			this.EndUpdate();
			
			this._buttonString = manager.GetString("Button");

			//****Panel
			this.functionEditorPanel1.UpdateUiLanguage();
			// Resources are released after every string has been read.
			manager.ReleaseAllResources();
		}

		#endregion
	}
}
