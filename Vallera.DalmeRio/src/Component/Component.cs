/*
 * Property-panel user controls for a component editor. Description edits a component's name and
 * explanation text. View_Shadow and View_Enable hand a property object fetched from the component
 * to a child panel. View_Event lists the component's events and edits their macro code in a
 * dialog. Each panel's DataSource stores the design surface on every call but rebinds only when
 * the component reference changes. RedrawAllContent reloads the localized texts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{


	#region "Description"
	/// <summary>
	/// Description 的摘要描述。
	/// </summary>
	public class Description : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.TextEdit txtComName;
		private DevExpress.XtraEditors.MemoEdit txtExplain;
		private System.ComponentModel.Container components = null;

		private BaseComponent _Component = null;
		public Vallera.DalmeRio.Service.IPropertyService _ps;

		/// <summary>
		/// The setter refreshes the text boxes only when a different reference is assigned.
		/// Assigning the same component again does not refresh them, so call ValueUpdate for that.
		/// </summary>
		public BaseComponent Component
		{
			set
			{
				if (this._Component != value)
				{
					_Component = value;
					ValueUpdate();
				}
			}
			get
			{
				return _Component;
			}
		}

		#region DataChanged
		public event EventHandler DataChanged;
		private void OnDataChanged(EventArgs arg)
		{
			if (DataChanged != null)
			{
				DataChanged(this, arg);
			}
		}
		#endregion

		public Description()
		{
			// 該呼叫是 Windows.Forms 窗體設計器所必須的。
			InitializeComponent();
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}



		#region 元件設計器產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.txtComName = new DevExpress.XtraEditors.TextEdit();
			this.txtExplain = new DevExpress.XtraEditors.MemoEdit();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.txtComName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtExplain.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 24);
			this.label1.TabIndex = 26;
			this.label1.Text = "名稱";
			// 
			// txtComName
			// 
			this.txtComName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtComName.Location = new System.Drawing.Point(80, 8);
			this.txtComName.Name = "txtComName";
			this.txtComName.Properties.AutoHeight = false;
			this.txtComName.Size = new System.Drawing.Size(232, 24);
			this.txtComName.TabIndex = 27;
			this.txtComName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtComName_KeyDown);
			this.txtComName.Leave += new System.EventHandler(this.txtComName_Leave);
			this.txtComName.TextChanged += new System.EventHandler(this.txtComName_TextChanged);
			// 
			// txtExplain
			// 
			this.txtExplain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtExplain.Location = new System.Drawing.Point(80, 40);
			this.txtExplain.Name = "txtExplain";
			this.txtExplain.Size = new System.Drawing.Size(232, 96);
			this.txtExplain.TabIndex = 28;
			this.txtExplain.TextChanged += new System.EventHandler(this.txtExplain_TextChanged);
			// 
			// label2
			// 
			this.label2.Appearance.Options.UseTextOptions = true;
			this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 24);
			this.label2.TabIndex = 29;
			this.label2.Text = "說明";
			// 
			// Description
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtExplain);
			this.Controls.Add(this.txtComName);
			this.Controls.Add(this.label1);
			this.Name = "Description";
			this.Size = new System.Drawing.Size(320, 144);
			((System.ComponentModel.ISupportInitialize)(this.txtComName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtExplain.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 介面資料呈現
		/// </summary>
		private void ValueUpdate(BaseComponent source)
		{
			// A null source returns early without clearing the boxes, so they keep the previous
			// component's text.
			if (source == null)
			{
				return;
			}
			txtComName.Text = source.Name;
			tmpDataName = source.Name;
			txtExplain.Text = source.Explain;
		}

		/// <summary>
		/// 更新顯示內容
		/// </summary>
		public void ValueUpdate()
		{
			// _Component is null while the boxes are filled, so txtExplain_TextChanged returns
			// early instead of writing the displayed text back into the component. It is restored
			// afterwards.
			BaseComponent source = _Component;
			_Component = null;
			ValueUpdate(source);
			_Component = source;
		}

		private void txtComName_TextChanged(object sender, System.EventArgs e)
		{
		}

		private string tmpDataName;

		public void RedrawAllContent()
		{
			// Labels come from the resource "Vallera.DalmeRio.Component." plus the current UI
			// language, loaded from this control's assembly.
			_ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");

			string ResourceName = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager CurrentRes = new System.Resources.ResourceManager(ResourceName, typeof(Description).Assembly);

			label1.Text = CurrentRes.GetString("ComponentName");
			label2.Text = CurrentRes.GetString("Description");

		}

		private string GetString(string name)
		{
			// Looks a string up in the resource "Component." plus the UI language, which has a
			// different base name from the one RedrawAllContent uses.
			string ResourceName = "Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager CurrentRes = new System.Resources.ResourceManager(ResourceName, typeof(Description).Assembly);
			return CurrentRes.GetString(name);
		}

		#region Events

		/// <summary>
		/// Explain is written on every text change and raises no DataChanged.
		/// </summary>
		private void txtExplain_TextChanged(object sender, EventArgs e)
		{
			if (this.Component == null)
			{
				return;
			}
			this.Component.Explain = txtExplain.Text;
		}

		/// <summary>
		/// Commits the name on leaving the box, or on Enter through txtComName_KeyDown.
		/// </summary>
		private void txtComName_Leave(object sender, EventArgs e)
		{
			if (this.Component == null)
			{
				return;
			}

			if (txtComName.Text != this.Component.Name)
			{
				// Whatever the Name setter stores is what counts from here on.
				this.Component.Name = txtComName.Text;

				// DataChanged fires only when the trimmed text equals the stored name. For
				// example, text "Btn1" stored as "Btn1" fires it, while text " Btn1 " stored
				// unchanged does not.
				if (txtComName.Text.Trim() == this.Component.Name)
				{
					OnDataChanged(EventArgs.Empty);
				}

				// The box is reset to the stored name whether or not the event fired.
				this.txtComName.Text = this.Component.Name;
			}
		}

		private void txtComName_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter commits the name as if focus had left the box.
			if (e.KeyCode == Keys.Return)
			{
				this.txtComName_Leave(sender, EventArgs.Empty);
			}
			else if (e.KeyCode == Keys.Escape && this.Component != null)
			{
				// Escape discards the edit by restoring the component's current name.
				this.txtComName.Text = this.Component.Name;
			}
		}
		#endregion

	}
	#endregion

	#region "Shadow"
	/// <summary>
	/// View_Shadow 的摘要描述。
	/// </summary>
	public class View_Shadow : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
	{

		#region 元件設計工具產生的變數
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private Vallera.DalmeRio.Service.IPropertyService _ps = null;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Child panel that does the actual shadow editing; this control only feeds it the
		/// component and its PropShadow.
		/// </summary>
		private Panel_Shadow shadow1;

		private Vallera.DalmeRio.Component.BaseComponent _Component = null;
		public Vallera.DalmeRio.Component.BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		Vallera.DalmeRio.Design.IDesignSurface _ds = null;
		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}
		#endregion

		#region 公用函數
		public void UpdateData()
		{
		}


		/// <summary>
		/// The design surface is replaced on every call. The component and its PropShadow, looked
		/// up by name and type, are rebound only for a new reference.
		/// </summary>
		public void DataSource(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source, 
			Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			this._ds = ds;
			if (_Component != source)
			{
				this._Component = source;
				shadow1.Component = source;
				shadow1.PropShadow = (Vallera.DalmeRio.Property.Prop_Shadow)_Component.GetProperty("PropShadow",
					typeof(Vallera.DalmeRio.Property.Prop_Shadow));
			}
		}
		#endregion

		#region 建構函式
		public View_Shadow()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.shadow1 = new DalmeRio.Component.Panel_Shadow();
			this.SuspendLayout();
			// 
			// shadow1
			// 
			this.shadow1.Location = new System.Drawing.Point(8, 8);
			this.shadow1.Name = "shadow1";
			this.shadow1.PropShadow = null;
			this.shadow1.Size = new System.Drawing.Size(216, 136);
			this.shadow1.TabIndex = 0;
			this.shadow1.DataChanged += new System.EventHandler(this.shadow1_DataChanged);
			// 
			// View_Shadow
			// 
			this.Appearance.Font = new System.Drawing.Font("新細明體", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.shadow1);
			this.Name = "View_Shadow";
			this.Size = new System.Drawing.Size(232, 152);
			this.ResumeLayout(false);

		}
		#endregion

		public void RedrawAllContent()
		{
			_ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");

			string ResourceName = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager CurrentRes = new System.Resources.ResourceManager(ResourceName, this.GetType().Assembly);

			// Localized text is handled by the child panel.
			shadow1.RedrawAllContent();
		}

		private void shadow1_DataChanged(object sender, EventArgs e)
		{
			// Each shadow edit redraws the design surface, so DataSource must have run first to
			// set _ds.
			_ds.RedrawContent(true);
		}
	}
	#endregion

	#region "Event"
	/// <summary>
	/// View_Event 的摘要描述。
	/// </summary>
	public class View_Event : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		#region 元件設計工具產生的變數
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;

		/// <summary>
		/// Created on first Edit and reused afterwards. Dispose releases it.
		/// </summary>
		private Vallera.DalmeRio.MacroEditor.MacroEditorDialog macroEditor = null;
		/// <summary>
		/// Event table of the bound component. While it is null, every handler below returns at
		/// once.
		/// </summary>
		private Vallera.DalmeRio.Property.Prop_EventTable _table = null;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private System.ComponentModel.Container components = null;

		private Vallera.DalmeRio.Component.BaseComponent _Component = null;
		public Vallera.DalmeRio.Component.BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		Vallera.DalmeRio.Design.IDesignSurface _ds = null;
		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}

		#region EventListItem
		/// <summary>
		/// Combo box entry. ToString returns Caption, so the list shows the localized event name
		/// while Key keeps the event ID.
		/// </summary>
		private class EventListItem
		{
			public Vallera.DalmeRio.Property.Prop_Event Event;
			public string Caption = "";
			public string Key = "";

			public override string ToString()
			{
				return Caption;
			}
		}
		#endregion

		#endregion

		#region 公用函數
		public void UpdateData()
		{
		}

		public void DataSource(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source, 
			Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			this._ds = ds;
			if (_Component != source)
			{
				this._Component = source;
				// The table is read from the component's "PropEventTable" property, and the list
				// is rebuilt only when the component changes.
				this._table = (Vallera.DalmeRio.Property.Prop_EventTable)this.Component.GetProperty("PropEventTable",
					typeof(Vallera.DalmeRio.Property.Prop_EventTable));
				UpdateEventList();
			}
		}
		#endregion

		#region 建構函式
		public View_Event()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (macroEditor != null)
				{
					macroEditor.Dispose();
					macroEditor = null;
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.label1 = new System.Windows.Forms.Label();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.Location = new System.Drawing.Point(8, 8);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.AutoHeight = false;
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
			this.comboBoxEdit1.Properties.Sorted = true;
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(296, 24);
			this.comboBoxEdit1.TabIndex = 0;
			this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.labelControl1.LineVisible = true;
			this.labelControl1.Location = new System.Drawing.Point(8, 40);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(528, 24);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "Preview";
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(312, 8);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(64, 24);
			this.simpleButton1.TabIndex = 3;
			this.simpleButton1.Text = "Edit";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(528, 248);
			this.label1.TabIndex = 4;
			this.label1.UseMnemonic = false;
			this.label1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(392, 8);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(64, 24);
			this.simpleButton2.TabIndex = 5;
			this.simpleButton2.Text = "Clear";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// View_Event
			// 
			this.Appearance.Font = new System.Drawing.Font("新細明體", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.comboBoxEdit1);
			this.Controls.Add(this.labelControl1);
			this.Name = "View_Event";
			this.Size = new System.Drawing.Size(544, 320);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region comBoxEdit函數
		/// <summary>
		/// Rebuilds the combo box from the table. It makes one item per event ID, with a caption
		/// looked up in the "Component.Event" resources by the event's Name.
		/// </summary>
		private void UpdateEventList()
		{
			comboBoxEdit1.Properties.Items.Clear();
			if (_table == null)
			{
				// With no table the list stays empty and its enabled state is left unchanged.
				return;
			}
			Vallera.DalmeRio.Service.ResourceService rs = (Vallera.DalmeRio.Service.ResourceService)
				Vallera.DalmeRio.Service.ServiceManager.GetService("ResourceService");

			System.Resources.ResourceManager ComponmentString = rs.CreateResourceManager("Component.Event");

			string[] keys = _table.GetAllEventID();

			EventListItem item;
			foreach (string k in keys)
			{
				item = new EventListItem();
				item.Key = k;
				item.Event = _table.GetEvent(k);
				item.Caption = ComponmentString.GetString(item.Event.Name);
				comboBoxEdit1.Properties.Items.Add(item);
			}

			// Selecting index 0 fires SelectedIndexChanged, which fills the macro preview. An
			// empty list gets index -1 and is disabled.
			if (comboBoxEdit1.Properties.Items.Count > 0)
			{
				comboBoxEdit1.SelectedIndex = 0;
				comboBoxEdit1.Enabled = true;
			}
			else
			{
				comboBoxEdit1.SelectedIndex = -1;
				comboBoxEdit1.Enabled = false;
			}
			ComponmentString.ReleaseAllResources();
		}

		#endregion

		/// <summary>
		/// 多國語系
		/// </summary>
		public void RedrawAllContent()
		{
			simpleButton1.Text = CommonString.GetString("Edit");
			simpleButton2.Text = CommonString.GetString("Clear");


			System.Resources.ResourceManager ComponmentString;
			Vallera.DalmeRio.Service.ResourceService rs = (Vallera.DalmeRio.Service.ResourceService)
				Vallera.DalmeRio.Service.ServiceManager.GetService("ResourceService");
			ComponmentString = rs.CreateResourceManager("Component.Event");

			// Captions are updated in place, so selection and event objects are kept.
			foreach(EventListItem i in comboBoxEdit1.Properties.Items)
			{
				i.Caption = ComponmentString.GetString(i.Event.Name);
			}
			if (comboBoxEdit1.SelectedItem != null)
			{
				// Setting SelectedItem to null and back makes the editor show the new caption. The
				// null pass clears the preview and disables Edit, and the second pass restores
				// both.
				object selected = comboBoxEdit1.SelectedItem;
				comboBoxEdit1.SelectedItem = null;
				comboBoxEdit1.SelectedItem = selected;
			}

			ComponmentString.ReleaseAllResources();
		}
		#region Events
		private void comboBoxEdit1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_table == null)
			{
				return;
			}
			// Edit is enabled only while an event is selected.
			simpleButton1.Enabled = !(comboBoxEdit1.SelectedItem == null);
			if (comboBoxEdit1.SelectedItem == null)
			{
				this.label1.Text = "";
				return;
			}
			label1.Text = ((EventListItem)comboBoxEdit1.SelectedItem).Event.MacroCode;
		}

		/// <summary>
		/// Also handles clicks on the preview label.
		/// </summary>
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			if (_table == null)
			{
				return;
			}
			if (comboBoxEdit1.SelectedItem != null)
			{
				if (macroEditor == null)
				{
					macroEditor = new DalmeRio.MacroEditor.MacroEditorDialog();
				}
				macroEditor.MacroText = ((EventListItem)comboBoxEdit1.SelectedItem).Event.MacroCode;
				// The dialog opens modally over the active form.
				macroEditor.ShowDialog(Form.ActiveForm);
				((EventListItem)comboBoxEdit1.SelectedItem).Event.MacroCode = macroEditor.MacroText;
				label1.Text = macroEditor.MacroText;
			}
		}

		private void simpleButton2_Click(object sender, System.EventArgs e)
		{
			if (_table == null)
			{
				return;
			}
			if (comboBoxEdit1.SelectedItem != null)
			{
				((EventListItem)comboBoxEdit1.SelectedItem).Event.MacroCode = "";
				label1.Text = "";
			}
		}
		#endregion
	}
	#endregion

	#region "Enable"

	/// <summary>
	/// View_Enable 的摘要描述。
	/// </summary>
	public class View_Enable : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent, IAttributePanel
	{


		#region 元件設計工具產生的變數
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private Vallera.DalmeRio.Service.IPropertyService _ps = null;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Child panel that edits PropEnable; this control passes it the component and property.
		/// </summary>
		private Panel_Enable enableProperty1;

		private Vallera.DalmeRio.Component.BaseComponent _Component = null;
		public Vallera.DalmeRio.Component.BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		Vallera.DalmeRio.Design.IDesignSurface _ds = null;
		public Vallera.DalmeRio.Design.IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}
		#endregion

		public void RedrawAllContent()
		{
			_ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");

			string ResourceName = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager CurrentRes = new System.Resources.ResourceManager(ResourceName, this.GetType().Assembly);

			// Localized text is handled by the child panel.
			enableProperty1.RedrawAllContent();
		}


		#region 公用函數
		/// <summary>
		/// Asks the panel to re-read its values; does nothing before a component is bound.
		/// </summary>
		public void UpdateData()
		{
			if (_Component == null)
			{
				return;
			}
			enableProperty1.ValueUpdate();
		}


		public void DataSource(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source, 
			Vallera.DalmeRio.Design.IDesignSurface ds)
		{
			this._ds = ds;
			if (_Component != source)
			{
				this._Component = source;
				// The source must be an SF_Component, or this cast throws an InvalidCastException.
				enableProperty1.Component = (SF_Component)_Component;
				enableProperty1.PropEnable = (Vallera.DalmeRio.Property.Prop_Enable)_Component.GetProperty("PropEnable",
					typeof(Vallera.DalmeRio.Property.Prop_Enable));
			}
		}
		#endregion

		#region 建構函式
		public View_Enable()
		{
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.enableProperty1 = new DalmeRio.Component.Panel_Enable();
			this.SuspendLayout();
			// 
			// enableProperty1
			// 
			this.enableProperty1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.enableProperty1.Appearance.Options.UseFont = true;
			this.enableProperty1.Location = new System.Drawing.Point(8, 8);
			this.enableProperty1.Name = "enableProperty1";
			this.enableProperty1.PropEnable = null;
			this.enableProperty1.Size = new System.Drawing.Size(368, 176);
			this.enableProperty1.TabIndex = 0;
			// 
			// View_Enable
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.enableProperty1);
			this.Name = "View_Enable";
			this.Size = new System.Drawing.Size(384, 192);
			this.ResumeLayout(false);

		}
		#endregion

	}
	#endregion
}
