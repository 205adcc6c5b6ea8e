/*
 * Lets the user pick the window page for a HideWindowFunction from a combo box of the project's
 * screen page codes, sorted ascending. Assigning Project fills the list and subscribes to the
 * project's screen insert and remove events. Those events rebuild the list while keeping the
 * current choice, and Dispose sets Project to null to unhook them. PropFunction and UpdateData
 * copy the function's WindowID into the combo while _propFunction is null, so the change handler
 * does not write back during that pass.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// HideWindowPanel 的摘要描述。
	/// </summary>
	public class HideWindowPanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary> 
		/// 設計工具所需的變數
		/// </summary>
		private System.ComponentModel.Container components;

		public HideWindowPanel()
		{
			// 此為 Windows.Forms 設計工具支援所必須的呼叫
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Goes through the Project setter, which removes both screen event handlers from
				// the current project.
				Project = null;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.comboBoxEdit1.Location = new System.Drawing.Point(120, 8);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(176, 21);
            this.comboBoxEdit1.TabIndex = 5;
            this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(8, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(112, 21);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Window Page";
            // 
            // HideWindowPanel
            // 
            this.Controls.Add(this.comboBoxEdit1);
            this.Controls.Add(this.labelControl1);
            this.Name = "HideWindowPanel";
            this.Size = new System.Drawing.Size(296, 40);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		HideWindowFunction _propFunction = null;
		public HideWindowFunction PropFunction{
			get{
				return _propFunction;
			}
			set{
				if(_propFunction == value)
					return;
				_propFunction = null;
				// Selects from the current list, so Project should be assigned first for the
				// choice to be found.
				InitialData(value);
				_propFunction = value;
			}
		}
		Project.IProject _project = null;
		public Project.IProject Project{
			// Each assignment removes the handlers from the previous project before adding them
			// to the new one.
			set{
				if(_project != null){
					_project.InsertScreenEvent -= new Vallera.DalmeRio.Project.InsertScreenEventHandler(_project_InsertScreenEvent);
					_project.RemoveScreenEvent -= new Vallera.DalmeRio.Project.RemoveScreenEventHandler(_project_RemoveScreenEvent);
				}
				_project = value;
				if(value != null){
					InitialComboBoxPage();
					_project.InsertScreenEvent += new Vallera.DalmeRio.Project.InsertScreenEventHandler(_project_InsertScreenEvent);
					_project.RemoveScreenEvent += new Vallera.DalmeRio.Project.RemoveScreenEventHandler(_project_RemoveScreenEvent);
				}
			}
		}

		public void UpdateData(){
			HideWindowFunction propFunction = _propFunction;
			_propFunction = null;
			InitialData(propFunction);
			_propFunction = propFunction;
		}

		private void InitialData(HideWindowFunction source){
			if(source == null)
				return;
			// Items are boxed page codes; if WindowID is not among them, for example 4 with pages
			// 1, 3 and 5, the selection is cleared.
			foreach(int windowID in comboBoxEdit1.Properties.Items){
				if(windowID == source.WindowID){
					comboBoxEdit1.SelectedItem = windowID;
					return;
				}
			}
			comboBoxEdit1.SelectedIndex = -1;
		}

		private void InitialComboBoxPage(){
			System.Collections.ArrayList pageCodes = new System.Collections.ArrayList();
			// Each page code is added as is, so two screens with the same code show it twice.
			foreach(Component.BaseScreen screen in _project.Screens){
				pageCodes.Add(screen.PageCode);
			}
			pageCodes.Sort();

			comboBoxEdit1.Properties.Items.Clear();
			foreach(int pageCode in pageCodes){
				comboBoxEdit1.Properties.Items.Add(pageCode);
			}
		}

		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;
			if(comboBoxEdit1.SelectedItem == null){
				// No selection stores 0 as the window ID.
				_propFunction.WindowID = 0;
			}
			else{
				_propFunction.WindowID = (int)comboBoxEdit1.SelectedItem;
			}
			if(_project != null)
				_project.ProjectSaved = false;
		}

		private void _project_InsertScreenEvent(object sender, Component.BaseScreen screen)
		{
			if(_project == null)
				return;
			// -1 marks that nothing was selected before the list was rebuilt.
			int oldPageCode = -1;
			if(comboBoxEdit1.SelectedItem != null){
				oldPageCode = (int)comboBoxEdit1.SelectedItem;
			}
			// Rebuilding clears the items, so the previous choice is put back by value afterwards.
			this.InitialComboBoxPage();
			comboBoxEdit1.SelectedItem = oldPageCode;
		}

		private void _project_RemoveScreenEvent(object sender, Component.BaseScreen screen)
		{
			if(_project == null)
				return;
			int oldPageCode = -1;
			if(comboBoxEdit1.SelectedItem != null){
				oldPageCode = (int)comboBoxEdit1.SelectedItem;
			}
			this.InitialComboBoxPage();
			// If the removed screen was the chosen page, its code is gone from the list, so the
			// selection is cleared instead of restored.
			if(oldPageCode == screen.PageCode){
				comboBoxEdit1.SelectedIndex = -1;
			}
			else{
				comboBoxEdit1.SelectedItem = oldPageCode;
			}
		}

		#region IRedrawAllContent 成員
		public void RedrawAllContent()
		{
			string resBase = "Vallera.DalmeRio.Project.Functions.HideWindow.";
			resBase = resBase +  Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager(resBase,this.GetType().Assembly);
			labelControl1.Text = resMgr.GetString("WindowPage");
		}

		#endregion
	}
}
