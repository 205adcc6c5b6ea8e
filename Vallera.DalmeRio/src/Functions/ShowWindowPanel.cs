/*
 * Edits which window page a ShowWindowFunction opens. A combo box lists the page codes of every
 * screen in the project, sorted, and the chosen code is written to WindowID with the project
 * marked unsaved. Assigning Project fills the list and subscribes to screen insert and remove
 * events, which rebuild it while keeping the selection; Dispose unsubscribes them. PropFunction
 * and UpdateData load the function's WindowID with the function field cleared, so the selection
 * handler ignores the change.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using System.Resources;

namespace Vallera.DalmeRio.Functions
{
	public class ShowWindowPanel :DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;

		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private IProject _project=null;
		private ShowWindowFunction _propFunction;
		public ShowWindowPanel()
		{
			// 此為設計工具 Windows 窗體所需的函式
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		
			if( disposing )
			{
				if(_project!=null)
				{
					_project.InsertScreenEvent-=new InsertScreenEventHandler(_project_InsertScreenEvent);
					_project.RemoveScreenEvent-=new RemoveScreenEventHandler(_project_RemoveScreenEvent);
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改此方法的內容。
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
			this.comboBoxEdit1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.comboBoxEdit1.Location = new System.Drawing.Point(120, 8);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(184, 21);
			this.comboBoxEdit1.TabIndex = 3;
			this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(8, 8);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(112, 21);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Window Page";
			// 
			// ShowWindowPanel
			// 
			this.Controls.Add(this.comboBoxEdit1);
			this.Controls.Add(this.labelControl1);
			this.Name = "ShowWindowPanel";
			this.Size = new System.Drawing.Size(304, 40);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public ShowWindowFunction PropFunction
		{
			set{
				if(_propFunction==value)
					return;
				_propFunction=null;
				Intenal_UpdateData(value);
				_propFunction=value;
			}
			get{
				return _propFunction;
			}
		}

		public IProject Project
		{
			set{
				_project=value;
				if(_project!=null)
				{
					InitialPageComboBox();
					_project.InsertScreenEvent+=new InsertScreenEventHandler(_project_InsertScreenEvent);
					_project.RemoveScreenEvent+=new RemoveScreenEventHandler(_project_RemoveScreenEvent);
				}
			}
		}
		public void UpdateData()
		{
			ShowWindowFunction  m=_propFunction;
			_propFunction=null;
			Intenal_UpdateData(m);
			_propFunction=m;

		}
		private void Intenal_UpdateData(ShowWindowFunction data)
		{
			if(data==null)
				return;
			// A WindowID that matches no listed page code leaves the combo box empty. The
			// function's WindowID is not changed, because the selection handler returns on a null
			// item.
			if(comboBoxEdit1.Properties.Items.Contains(data.WindowID))
				comboBoxEdit1.SelectedItem=data.WindowID;
			else
				comboBoxEdit1.SelectedIndex=-1;

		}
		private void InitialPageComboBox()
		{
			System.Collections.ArrayList ar=new System.Collections.ArrayList();
			foreach(BaseScreen scr in _project.Screens)
			{
				ar.Add(scr.PageCode);
			}
			// ArrayList.Sort uses the int comparison, so codes 5, 1, 3 appear as 1, 3, 5; the
			// later foreach casts every element back to int.
			ar.Sort();
 
			comboBoxEdit1.Properties.Items.Clear();
			foreach(int code in ar)
				comboBoxEdit1.Properties.Items.Add(code);

		}

		private void comboBoxEdit1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_propFunction==null || comboBoxEdit1.SelectedItem==null)
				return;
			_propFunction.WindowID=(int)comboBoxEdit1.SelectedItem;
			if(_project!=null)
				_project.ProjectSaved=false;
		}

		private void _project_InsertScreenEvent(object sender, BaseScreen screen)
		{
			if(_project==null)
				return;
			// selectedIndex holds the selected page code, or -1 when nothing is selected, and is
			// reselected by value after the list is rebuilt.
			int selectedIndex=-1;
			if(comboBoxEdit1.SelectedItem!=null)
				selectedIndex=(int)comboBoxEdit1.SelectedItem;
			InitialPageComboBox();
			comboBoxEdit1.SelectedItem=selectedIndex;
		}
		private void _project_RemoveScreenEvent(object sender, BaseScreen screen)
		{	
			if(_project==null)
				return;
			int selectedIndex=-1;
			if(comboBoxEdit1.SelectedItem!=null)
				selectedIndex=(int)comboBoxEdit1.SelectedItem;
			InitialPageComboBox();
			// If the removed screen's code was selected, the selection is cleared. For example,
			// with codes 1, 2, 5 and 2 selected, removing screen 2 leaves 1, 5 with nothing
			// chosen, and WindowID keeps 2.
			if(selectedIndex==screen.PageCode)
				comboBoxEdit1.SelectedIndex=-1;
			else
				comboBoxEdit1.SelectedItem=selectedIndex;


		}
		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			string nameSpace="Vallera.DalmeRio.Project.Functions.ShowWindow.";
			string file=ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res=new ResourceManager(nameSpace+file,this.GetType().Assembly);
			this.labelControl1.Text=res.GetString("WindowPage");
		}

		#endregion
	}
}
