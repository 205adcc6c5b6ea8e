/*
 * A settings panel edits a keyboard property object through two drop-downs: an action (three
 * choices) and a screen page number listing only the page codes of base screens. Setting
 * PropKeyboard copies the object's values into the controls, and user changes write back into that
 * same object and raise DataChanged. Project must be set before a non-null PropKeyboard, because
 * loading reads the project's screen list. RefreashScreenNoCB rebuilds the page list while keeping
 * the current page, and RedrawAllContent reloads the texts for the current UI language.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class Panel_Keyboard : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
		System.Windows.Forms.Label ScreenNoLB;
		System.Windows.Forms.Label ActionLB;
		DevExpress.XtraEditors.ComboBoxEdit ActionCB;
		DevExpress.XtraEditors.ComboBoxEdit ScreenNoCB;
		DevExpress.XtraEditors.GroupControl groupControl1;

		System.ComponentModel.Container components = null;
		private Vallera.DalmeRio.Project.IProject _project;
		private Prop_Keyboard _propKeyboard;

		public Panel_Keyboard()
		{
			InitializeComponent();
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

		private void InitializeComponent() {
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.ScreenNoCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ActionCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ScreenNoLB = new System.Windows.Forms.Label();
			this.ActionLB = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ScreenNoCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ActionCB.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.ScreenNoCB);
			this.groupControl1.Controls.Add(this.ActionCB);
			this.groupControl1.Controls.Add(this.ScreenNoLB);
			this.groupControl1.Controls.Add(this.ActionLB);
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(248, 96);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "groupControl1";
			// 
			// ScreenNoCB
			// 
			this.ScreenNoCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.ScreenNoCB.Location = new System.Drawing.Point(112, 64);
			this.ScreenNoCB.Name = "ScreenNoCB";
			this.ScreenNoCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.ScreenNoCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ScreenNoCB.Size = new System.Drawing.Size(120, 21);
			this.ScreenNoCB.TabIndex = 5;
			this.ScreenNoCB.SelectedValueChanged += new System.EventHandler(this.ScreenNoCB_SelectedValueChanged);
			// 
			// ActionCB
			// 
			this.ActionCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.ActionCB.Location = new System.Drawing.Point(112, 32);
			this.ActionCB.Name = "ActionCB";
			this.ActionCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																				   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.ActionCB.Properties.Items.AddRange(new object[] {
																															   "Default",
																															   "Window",
																															   "Hide"});
			this.ActionCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ActionCB.Size = new System.Drawing.Size(120, 21);
			this.ActionCB.TabIndex = 4;
			this.ActionCB.SelectedValueChanged += new System.EventHandler(this.ActionCB_SelectedValueChanged);
			// 
			// ScreenNoLB
			// 
			this.ScreenNoLB.Location = new System.Drawing.Point(16, 64);
			this.ScreenNoLB.Name = "ScreenNoLB";
			this.ScreenNoLB.Size = new System.Drawing.Size(88, 21);
			this.ScreenNoLB.TabIndex = 3;
			this.ScreenNoLB.Text = "自訂鍵盤頁碼";
			this.ScreenNoLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ActionLB
			// 
			this.ActionLB.Location = new System.Drawing.Point(16, 32);
			this.ActionLB.Name = "ActionLB";
			this.ActionLB.Size = new System.Drawing.Size(88, 21);
			this.ActionLB.TabIndex = 2;
			this.ActionLB.Text = "Action";
			this.ActionLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Panel_Keyboard
			// 
			this.Controls.Add(this.groupControl1);
			this.Name = "Panel_Keyboard";
			this.Size = new System.Drawing.Size(248, 96);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ScreenNoCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ActionCB.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		// 資料變更事件
		public event System.EventHandler DataChanged;

		#region Properties

		public Vallera.DalmeRio.Project.IProject Project
		{
			set
			{
				_project = value;
			}
		}

		public Vallera.DalmeRio.Property.Prop_Keyboard PropKeyboard
		{
			get
			{
				return	_propKeyboard;
			}
			set
			{
				_propKeyboard	=	value;
				// Loading sets ActionCB.SelectedIndex, which can run the action handler, writing
				// the action back into the object and raising DataChanged.
				this.ValueUpdate();
			}
		}
		#endregion

		#region Private
		// 資料初始化
		private void Initialelement(Prop_Keyboard source)
		{
			if(source == null)
				return;
			// The enum value is used directly as the item index, so the item order must match the
			// enum order.
			this.ActionCB.SelectedIndex = (int)source.Action;
			SetScreenPage(_project.Screens, source.ScreenNo);
		}
		private void SetScreenPage(ScreenCollection  Screens,int CheckPage)
		{
			// CheckPage is read before this runs, so the saved page survives if the selection
			// handler resets ScreenNo while the list is cleared.
			ScreenNoCB.SelectedItem = null;
			ScreenNoCB.Properties.Items.Clear();
			foreach(BaseScreen i in Screens)
			{
				if (i.ScreenType == ScreenTypes.BaseScreen)
					ScreenNoCB.Properties.Items.Add(i.PageCode);
			}
			// Page codes are boxed ints and are matched by value: page 3 is reselected only if a
			// base screen has code 3, otherwise nothing is selected.
			if(ScreenNoCB.Properties.Items.Contains(CheckPage))
				ScreenNoCB.SelectedItem = CheckPage;
		}
		// 資料發生異動
		private void OnDataChanged()
		{
			if(this.DataChanged != null)
				this.DataChanged(this,new EventArgs());
		}
		// 顯示資料更新
		public void ValueUpdate()
		{
			this.Initialelement(_propKeyboard);
		}
		public void RefreashScreenNoCB(ScreenCollection Screens)
		{
			// With nothing selected, Page stays 0 and is restored only if some base screen has
			// page code 0.
			int Page = 0;
			if (this.ScreenNoCB.SelectedIndex != -1)
			{
				Page = (int)this.ScreenNoCB.SelectedItem;
			}
			this.ScreenNoCB.Properties.Items.Clear();
			this.ScreenNoCB.SelectedItem = null;
			foreach(BaseScreen i in Screens)
			{
				if (i.ScreenType == ScreenTypes.BaseScreen)
					this.ScreenNoCB.Properties.Items.Add(i.PageCode);
			}
			if(ScreenNoCB.Properties.Items.Contains(Page))
				ScreenNoCB.SelectedItem = Page;
		}
		#endregion
		#region 前景 Handlers
		private void ActionCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Index 1 is the "Window" item, the only action for which a screen page is meaningful.
			if(this.ActionCB.SelectedIndex == 1)
			{
				this.ScreenNoLB.Enabled = this.ScreenNoCB.Enabled = true;
			}else
				this.ScreenNoLB.Enabled = this.ScreenNoCB.Enabled = false;

			if (_propKeyboard == null)
				return;
			_propKeyboard.Action = (KeyboardAction)this.ActionCB.SelectedIndex;
			OnDataChanged();
		}
		private void ScreenNoCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (_propKeyboard == null)
				return;
			// An empty selection is stored as page 0.
			if(this.ScreenNoCB.SelectedIndex == -1)
				_propKeyboard.ScreenNo = 0;
			else
				_propKeyboard.ScreenNo = (int)this.ScreenNoCB.SelectedItem;
			OnDataChanged();
		}
		#endregion

		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resourceLocation = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(resourceLocation, this.GetType().Assembly);

			this.groupControl1.Text = resources.GetString("Keyboard");
			this.ActionLB.Text = resources.GetString("Action");
			this.ScreenNoLB.Text = resources.GetString("ScreenNo");
			// The count and index are saved so the translated "ActionType0" to "ActionTypeN" texts
			// fill the same positions and the selected action is kept.
			int ActionItemCounts = this.ActionCB.Properties.Items.Count;
			int SelectedActionIndex = this.ActionCB.SelectedIndex;
			this.ActionCB.Properties.Items.Clear();

			for (int i = 0; i < ActionItemCounts; i++)
			{
				this.ActionCB.Properties.Items.Add(resources.GetString("ActionType" + i.ToString()));
			}

			ActionCB.SelectedIndex = SelectedActionIndex;
		}
	}
}
