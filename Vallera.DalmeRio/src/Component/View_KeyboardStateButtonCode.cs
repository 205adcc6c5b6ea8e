/*
 * Property panel for the state settings of a keyboard state button: a type, a state count of 1 to
 * 4 and a change state of 0 to 3. DataSource binds the component, UpdateData copies its values
 * into the combo boxes, and each combo's change handler writes the new value back and marks the
 * project unsaved. Type index 0 shows the Change State pair and every other index shows the State
 * Count pair, which sits in the same place. RedrawAllContent reloads captions and items from
 * resources for the current UI language.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_KeyboardStateButtonCode 的摘要描述。
	/// </summary>
	public class View_KeyboardStateButtonCode : DevExpress.XtraEditors.XtraUserControl, IAttributePanel,Vallera.DalmeRio.UI.IRedrawAllContent
	{
		/// <summary>
		/// The UI language name is appended to this prefix to form the resource base name.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_KeyboardStateButton.Resource.";
		
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl StateCountLB;
		private DevExpress.XtraEditors.LabelControl ChangeStateLB;
		private DevExpress.XtraEditors.ComboBoxEdit ChangeStateCB;
		private DevExpress.XtraEditors.ComboBoxEdit StateCountCB;
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		private BaseComponent _Component;
		private IDesignSurface _ds;
		public View_KeyboardStateButtonCode()
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.StateCountLB = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.ChangeStateCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ChangeStateLB = new DevExpress.XtraEditors.LabelControl();
			this.StateCountCB = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChangeStateCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StateCountCB.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.StateCountLB);
			this.groupControl1.Controls.Add(this.comboBoxEdit1);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Controls.Add(this.ChangeStateCB);
			this.groupControl1.Controls.Add(this.ChangeStateLB);
			this.groupControl1.Controls.Add(this.StateCountCB);
			this.groupControl1.Location = new System.Drawing.Point(8, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(240, 96);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "groupControl1";
			// 
			// StateCountLB
			// 
			this.StateCountLB.Appearance.Options.UseTextOptions = true;
			this.StateCountLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.StateCountLB.Location = new System.Drawing.Point(16, 66);
			this.StateCountLB.Name = "StateCountLB";
			this.StateCountLB.Size = new System.Drawing.Size(67, 14);
			this.StateCountLB.TabIndex = 2;
			this.StateCountLB.Text = "State Count";
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.Location = new System.Drawing.Point(104, 32);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
																		  "單一狀態按鍵",
																		  "多狀態遞增按鍵",
																		  "多狀態遞減按鍵"});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(120, 21);
			this.comboBoxEdit1.TabIndex = 1;
			this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl1.Location = new System.Drawing.Point(16, 36);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(28, 14);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Type";
			// 
			// ChangeStateCB
			// 
			this.ChangeStateCB.Location = new System.Drawing.Point(104, 64);
			this.ChangeStateCB.Name = "ChangeStateCB";
			this.ChangeStateCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ChangeStateCB.Properties.Items.AddRange(new object[] {
																		  "狀態 - 0",
																		  "狀態 - 1",
																		  "狀態 - 2",
																		  "狀態 - 3"});
			this.ChangeStateCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ChangeStateCB.Size = new System.Drawing.Size(120, 21);
			this.ChangeStateCB.TabIndex = 5;
			this.ChangeStateCB.SelectedValueChanged += new System.EventHandler(this.ChangeStateCB_SelectedValueChanged);
			// 
			// ChangeStateLB
			// 
			this.ChangeStateLB.Appearance.Options.UseTextOptions = true;
			this.ChangeStateLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.ChangeStateLB.Location = new System.Drawing.Point(16, 66);
			this.ChangeStateLB.Name = "ChangeStateLB";
			this.ChangeStateLB.Size = new System.Drawing.Size(75, 14);
			this.ChangeStateLB.TabIndex = 4;
			this.ChangeStateLB.Text = "Change State";
			// 
			// StateCountCB
			// 
			this.StateCountCB.Location = new System.Drawing.Point(104, 64);
			this.StateCountCB.Name = "StateCountCB";
			this.StateCountCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.StateCountCB.Properties.Items.AddRange(new object[] {
																		 "1",
																		 "2",
																		 "3",
																		 "4"});
			this.StateCountCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.StateCountCB.Size = new System.Drawing.Size(120, 21);
			this.StateCountCB.TabIndex = 3;
			this.StateCountCB.SelectedValueChanged += new System.EventHandler(this.StateCountCB_SelectedValueChanged);
			// 
			// View_KeyboardStateButtonCode
			// 
			this.Controls.Add(this.groupControl1);
			this.Name = "View_KeyboardStateButtonCode";
			this.Size = new System.Drawing.Size(256, 112);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChangeStateCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StateCountCB.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region IAttributePanel 成員
		public BaseComponent Component{
			get{
				return _Component;
			}
		}

		/// <summary>
		/// Only stores the surface and component. The combos are not refreshed until UpdateData is
		/// called.
		/// </summary>
		public void DataSource(IProject project , BaseComponent source , IDesignSurface ds){
			_ds = ds;
			if(_Component != source){
				_Component = source;
			}
			
		}
		/// <summary>
		/// _Component is cleared while the combos are set, so the change handlers return early.
		/// That keeps them from writing the displayed values back and marking the project unsaved.
		/// The type handler still switches which controls are visible before it checks.
		/// </summary>
		public void UpdateData(){
			BaseComponent _cmp = _Component;
			_Component = null;
			UpdateData(_cmp);
			_Component = _cmp;
		}

		public IDesignSurface ds{
			get{
				return _ds;
			}
		}

		private void UpdateData(BaseComponent source){	
			if(source == null)
				return ;
			SF_KeyboardStateButton com = source as SF_KeyboardStateButton;
			comboBoxEdit1.SelectedIndex = (int) com.PropKeyBoardStateButton.Type;
			// A StateCount of 1–4 maps to index 0–3; for example, a count of 3 selects index 2.
			StateCountCB.SelectedIndex = com.PropKeyBoardStateButton.StateCount-1;
			ChangeStateCB.SelectedIndex = com.PropKeyBoardStateButton.ChangeState;
		}

		/// <summary>
		/// The State Count and Change State pairs share the same position, so only one pair is
		/// shown at a time.
		/// </summary>
		private void SetKeyTypeElement(bool Enable)
		{
			StateCountLB.Visible = Enable;
			StateCountCB.Visible = Enable;
			ChangeStateLB.Visible = !Enable;
			ChangeStateCB.Visible = !Enable;
		}

		/// <summary>
		/// Replaces item i with the resource string named source plus i, for example StateType0,
		/// and then restores the previous selection index.
		/// </summary>
		private void SetComboBoxValue(System.Resources.ResourceManager rm, DevExpress.XtraEditors.ComboBoxEdit combo, string source)
		{
			int index = combo.SelectedIndex;
			for(int i = 0; i < combo.Properties.Items.Count ; i++)
			{
				string code = source + i.ToString();
				combo.Properties.Items[i] = rm.GetString(code);
			}
			combo.SelectedIndex = index;
		}
		
		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(comboBoxEdit1.SelectedIndex == 0)
			{
				SetKeyTypeElement(false);
			}
			else
			{
				SetKeyTypeElement(true);
			}
			
			if(_Component == null)
				return;
			SF_KeyboardStateButton com = _Component as SF_KeyboardStateButton;
			// The same type is written to both property objects, so they stay equal.
			com.PropKeyBoardStateButton.Type = (ButtonStateTypes) comboBoxEdit1.SelectedIndex;
			com.PropKeyboardButton.Type = (ButtonStateTypes) comboBoxEdit1.SelectedIndex;

			//更新專案需存檔
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false ;
			
		}
		
		private void StateCountCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;
			SF_KeyboardStateButton com = _Component as SF_KeyboardStateButton;
			// The count comes from the selected item's text ("1" to "4"), not from its index.
			com.PropKeyBoardStateButton.StateCount = Convert.ToInt32(StateCountCB.SelectedItem);

			//更新專案需存檔
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false ;
		}
	
		private void ChangeStateCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null)
				return;
			SF_KeyboardStateButton com = _Component as SF_KeyboardStateButton;
			com.PropKeyBoardStateButton.ChangeState = ChangeStateCB.SelectedIndex;
			
			//更新專案需存檔
			if(_Component.DesignerHost.Project != null)
				_Component.DesignerHost.Project.ProjectSaved = false ;
			
		}
		#endregion

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)(ServiceManager.GetService("PropertyService"));
			string ResourceSocne = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(ResourceSocne , GetType().Assembly);

			this.groupControl1.Text = rm.GetString("State");
			this.labelControl1.Text = rm.GetString("Action");
			this.StateCountLB.Text = rm.GetString("StateCount");
			this.ChangeStateLB.Text = rm.GetString("ChangeState");

			SetComboBoxValue(rm, this.comboBoxEdit1, "StateType");

			// Change State items are rebuilt as the localized word for State, followed by " - "
			// and the index, and the earlier selection is kept.
			int index = this.ChangeStateCB.SelectedIndex;
			for(int i = 0; i < this.ChangeStateCB.Properties.Items.Count ; i++)
			{
				string code = rm.GetString("State") + " - " + i.ToString();
				this.ChangeStateCB.Properties.Items[i] = code;
			}	
			this.ChangeStateCB.SelectedIndex = index;

		}

		#endregion
	}
}
