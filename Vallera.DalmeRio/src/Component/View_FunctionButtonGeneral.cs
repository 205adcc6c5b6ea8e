/*
 * Edits the ordered list of Prop_ButtonFunction entries held in an SF_FunctionButton's
 * PropFunctions. Row i of the list view mirrors PropFunctions[i], and each row's Tag refers to its
 * entry. Choosing a row sets the combo box to that entry's function code and shows the function's
 * own property panel under the label. Picking another code in the combo box replaces the entry's
 * function with a new one from FunctionBuilder. DataSource must supply the button before
 * UpdateData fills the view. _Button is set to null while controls are changed in code, so the
 * handlers skip those changes. Every user edit marks the project unsaved.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Component
{
	public class View_FunctionButtonGeneral : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent, IAttributePanel
	{
		private System.ComponentModel.IContainer components;
		private FontDialog fontDialog1;
		/// <summary>
		/// Holds the property panel of the selected entry's function. Only one exists at a time; it
		/// is detached and disposed before being replaced.
		/// </summary>
		private DevExpress. XtraEditors.XtraUserControl _FunPanel;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private DevExpress.XtraEditors.SimpleButton button1;
		private DevExpress.XtraEditors.SimpleButton button2;
		private DevExpress.XtraEditors.SimpleButton button3;
		private DevExpress.XtraEditors.SimpleButton button4;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;

		/// <summary>
		/// Besides naming the edited button, this field acts as a guard: while it is null,
		/// comboBox1_SelectionChangeCommitted returns without changing anything.
		/// </summary>
		private SF_FunctionButton  _Button = null;
		private Design.IDesignSurface _ds = null;

		/// <summary>
		/// Maps a combo box index to a function code, so entries must stay in the same order as the
		/// combo items. For example, index 0 is Empty, index 5 is ChangePage and index 22 is Login.
		/// </summary>
		private static Functions [] _FunTable = { 
			Functions.Empty ,
			Functions.SetOn,
			Functions.SetOff,
			Functions.Momentary,
			Functions.Toggle,
			Functions.ChangePage,
			Functions.ChangePrePage,
			Functions.Jog,
			Functions.ComplexState,
			Functions.SetValue,
			Functions.ChangeLang,
			Functions.InputNumeric,
			Functions.Recipe_Add,
			Functions.Recipe_Remove,
			Functions.Recipe_Upload,
			Functions.Recipe_Download,
			Functions.ExportRecipe,
			Functions.ImportRecipe,
			Functions.Recipe_First,
			Functions.Recipe_Prior,
			Functions.Recipe_Next,
			Functions.Recipe_Last,
			Functions.Login,
			Functions.Logout,
			Functions.ExportAlarmData,
			Functions.RemoveAlarmData,
			Functions.ExportDataSampling,
			Functions.ShowWindow,
			Functions.HideWindow,
			Functions.ShowCalculator
		};

		public View_FunctionButtonGeneral()
		{
			InitializeComponent();

			// The designer items are replaced with one blank placeholder per table entry. This
			// keeps the item count equal to _FunTable.Length, and RedrawAllContent later writes
			// the real names into the placeholders.
			this.comboBox1.Properties.Items.Clear();
			for(int i=0; i<_FunTable.Length; ++i)
				this.comboBox1.Properties.Items.Add("");
		}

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
		#region Component Designer generated code
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View_FunctionButtonGeneral));
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.button2 = new DevExpress.XtraEditors.SimpleButton();
            this.button3 = new DevExpress.XtraEditors.SimpleButton();
            this.button4 = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(8, 40);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(176, 216);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "No.";
            this.columnHeader1.Width = 44;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Function";
            this.columnHeader2.Width = 128;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(8, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "加入";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(80, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(64, 23);
            this.button2.TabIndex = 11;
            this.button2.Text = "移除";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(152, 8);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(85, 23);
            this.button3.TabIndex = 12;
            this.button3.Text = "Move Up";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(243, 8);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(85, 23);
            this.button4.TabIndex = 13;
            this.button4.Text = "Move Down";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(192, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Function";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(304, 40);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(resources.GetObject("comboBox1.Properties.Buttons"))))});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "無",
            "換頁",
            "回前頁",
            "Jog +/-",
            "設定常數",
            "切換語言",
            "新增配方記錄",
            "移除配方記錄",
            "儲存配方記錄",
            "配方上傳",
            "配方下載",
            "登入",
            "登出"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(184, 24);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
            this.comboBox1.Leave += new System.EventHandler(this.comboBox1_Leave);
            this.comboBox1.MouseLeave += new System.EventHandler(this.comboBox1_MouseLeave);
            this.comboBox1.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBox1_ButtonPressed);
            // 
            // View_FunctionButtonGeneral
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.comboBox1);
            this.Name = "View_FunctionButtonGeneral";
            this.Size = new System.Drawing.Size(560, 264);
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private Functions IndexToFunctionCode(int index)
		{
			return _FunTable[index];
		}
		/// <summary>
		/// Uses a linear search and returns -1 for a code not in the table; assigning -1 to the
		/// combo box clears its selection.
		/// </summary>
		private int FunctionCodeToIndex(Functions code)
		{
			for(int i=0; i<_FunTable.Length; ++i)
			{
				if(_FunTable[i] == code)
					return i;
			}
			return -1;
		}
		private void UpdateButtonState()
		{
			// At most 16 functions can be added. Remove, Up and Down need a selected row.
			this.button1.Enabled = (this.listView1.Items.Count<16);
			this.button2.Enabled = !(this.listView1.SelectedItems.Count==0);
			this.button3.Enabled = !(this.listView1.SelectedItems.Count==0);
			this.button4.Enabled = !(this.listView1.SelectedItems.Count==0);
			return;
		}
		/// <summary>
		/// Renumbers the first column as 1, 2, 3… after rows change position or are removed.
		/// </summary>
		private void UpdateIndex()
		{
			int index = 1;
			foreach(ListViewItem item in this.listView1.Items)
			{
				item.Text = index.ToString();
				++index;
			}
			return;
		}
		/// <summary>
		/// Column 0 shows the 1-based position and column 1 the function name. The Tag keeps the
		/// entry so that handlers can reach it from the row.
		/// </summary>
		private ListViewItem BuildListView(int index, Prop_ButtonFunction fun)
		{
			ListViewItem item = new ListViewItem();
			item.Text = index.ToString();
			item.SubItems.Add(FunctionBuilder.GetFunctionName(fun.FunctionCode));
			item.Tag = fun;
			return item;
		}
		/// <summary>
		/// Rebuilds every row from source.PropFunctions. Selecting the first row raises
		/// listView1_SelectedIndexChanged, which loads the combo box and the property panel. With
		/// no entries, the combo box is disabled and any panel is removed instead.
		/// </summary>
		private void InternalUpdate(SF_FunctionButton  source)
		{
			if(source == null)
				return;

			listView1.Items.Clear();
			int index = 1;
			ListViewItem  item;
			foreach(Prop_ButtonFunction fun in source.PropFunctions)
			{
				item = BuildListView(index, fun);
				listView1.Items.Add(item);
				index ++ ;
			}
			if(listView1.Items.Count>0)
			{
				this.listView1.Items[0].Selected = true;
			}
			else
			{
				this.comboBox1.Enabled = false;
				if(_FunPanel != null)
				{
					_FunPanel.Parent = null;
					_FunPanel.Dispose();
					_FunPanel = null;
				}
			}
			UpdateButtonState();
			return;
		}

		#region override Panel.RedrawAllContent function
		public void RedrawAllContent()
		{
			IPropertyService PropertyService = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
			string language = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			string resourceName = "Vallera.DalmeRio.Component.SF_FunctionButton.Resource." + language;
			System.Reflection.Assembly m_assembly = this.GetType().Assembly;
			System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(resourceName, m_assembly);

			this.label1.Text	= resourceManager.GetString("Function");
			// The combo item texts are rewritten with _Button set to null and the previous index
			// restored afterwards. As a result, the selection events raised here do not create a
			// new function for the selected entry.
			int index = this.comboBox1.SelectedIndex;
			SF_FunctionButton source = _Button;
			_Button = null;
			for(int i=0; i<this.comboBox1.Properties.Items.Count; ++i)
			{
				this.comboBox1.Properties.Items[i] = FunctionBuilder.GetFunctionName(_FunTable[i]);
			}
			this.comboBox1.SelectedIndex = index;
			_Button = source;

			if(this._FunPanel is IRedrawAllContent)
				(this._FunPanel as IRedrawAllContent).RedrawAllContent();

			this.button1.Text =	resourceManager.GetString("Add");
			this.button2.Text = resourceManager.GetString("Remove");
			this.button3.Text = resourceManager.GetString("Up");
			this.button4.Text = resourceManager.GetString("Down"); 

			Prop_ButtonFunction fun;
			// Function names in the list are also refreshed, so they follow the new UI language.
			foreach(ListViewItem item in this.listView1.Items)
			{
				fun = (Prop_ButtonFunction)item.Tag;
				item.SubItems[1].Text = FunctionBuilder.GetFunctionName(fun.FunctionCode);
			}
		}

		#endregion override Panel.RedrawAllContent function

		#region  IAttributePanel members
		public BaseComponent  Component
		{
			get
			{
				return _Button;
			}
		}
		public Design.IDesignSurface  ds
		{
			get
			{
				return _ds;
			}
		}
		/// <summary>
		/// Both this method and the row selection it triggers run with _Button null, so the rebuild
		/// is not taken for a user edit.
		/// </summary>
		public void UpdateData()
		{
			SF_FunctionButton source = _Button;
			_Button = null;
			InternalUpdate(source);
			_Button = source;
		}
		/// <summary>
		/// Only stores the references. A source that is not an SF_FunctionButton leaves _Button
		/// null, which turns the handlers into no-ops.
		/// </summary>
		public void DataSource(Project.IProject project, BaseComponent source, Design.IDesignSurface ds)
		{
			this._ds = ds;
			this._Button = source as SF_FunctionButton ;
		}
		#endregion

		/// <summary>
		/// Handles SelectedValueChanged. It discards the old panel and creates a brand-new function
		/// for the selected code, so settings of the previous function are lost. It then shows the
		/// new function's panel, renames the row and marks the project unsaved.
		/// </summary>
		private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if(_Button == null)
				return;

			if(_FunPanel != null)
			{
				_FunPanel.Parent = null;
				_FunPanel.Dispose();
				_FunPanel = null;
			}
			// An index of -1 comes from listView1_SelectedIndexChanged clearing the combo box when
			// no row is selected. The old panel has already been removed by then.
			if(this.comboBox1.SelectedIndex == -1)
				return;

			Prop_ButtonFunction  fun = (Prop_ButtonFunction )this.listView1.SelectedItems[0].Tag;
			Buttons.AbstractFunction newFunc =
				FunctionBuilder.CreateFunction(_Button, IndexToFunctionCode(this.comboBox1.SelectedIndex));

			fun.Function  = newFunc;
			fun.FunctionCode = newFunc.FunctionCode ;
			
			_FunPanel = newFunc.GetPropertyPanel() as DevExpress. XtraEditors.XtraUserControl;
			if(_FunPanel is FunctionBasePanel)
			{
				(_FunPanel as FunctionBasePanel).Project = _ds.Project;
				(_FunPanel as FunctionBasePanel).Function = fun.Function;
				(_FunPanel as FunctionBasePanel).UpdateData();
			}
			
			if(_FunPanel != null)
			{
				if(_FunPanel is IRedrawAllContent)
					(_FunPanel as IRedrawAllContent).RedrawAllContent();
				// The panel is placed 8 pixels below label1 and shares the combo box's parent.
				_FunPanel.Left = this.label1.Left ;
				_FunPanel.Top = this.label1.Top + this.label1.Height + 8;
				_FunPanel.Parent = this.comboBox1.Parent;
				_FunPanel.Visible = true;
			}
			this.listView1.SelectedItems[0].SubItems[1].Text = FunctionBuilder.GetFunctionName(fun.FunctionCode);
			if(_Button.DesignerHost.Project != null)
			{
				_Button.DesignerHost.Project.ProjectSaved = false;
			}
			return;
		}

		/// <summary>
		/// Brings the combo box and the panel in line with the newly selected row. _Button is null
		/// while the combo index is set, so the existing function is kept rather than recreated.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateButtonState();			
			if(this.listView1.SelectedItems.Count==0)
			{
				this.comboBox1.Enabled = false;
				this.comboBox1.SelectedIndex = -1;
				return;
			}
			Prop_ButtonFunction  propFun = this.listView1.SelectedItems[0].Tag as Prop_ButtonFunction;
			this.comboBox1.Enabled = true;

			SF_FunctionButton  source = _Button;
			_Button = null;

			this.comboBox1.SelectedIndex = FunctionCodeToIndex( propFun.FunctionCode );
			// The panel is rebuilt from the entry's existing function, so the values it shows are
			// those already stored in that function.
			if(propFun.Function!=null)
			{
				if(_FunPanel != null)
				{
					_FunPanel.Parent = null;
					_FunPanel.Dispose();
					_FunPanel = null;
				}
				_FunPanel = propFun.Function.GetPropertyPanel() as DevExpress. XtraEditors.XtraUserControl;
				if(_FunPanel is FunctionBasePanel)
				{
					(_FunPanel as FunctionBasePanel).Project = _ds.Project;
					(_FunPanel as FunctionBasePanel).Function = propFun.Function;
					(_FunPanel as FunctionBasePanel).UpdateData();
				}
				if(_FunPanel != null)
				{
					if(_FunPanel is IRedrawAllContent)
						(_FunPanel as IRedrawAllContent).RedrawAllContent();
					_FunPanel.Left = this.label1.Left ;
					_FunPanel.Top = this.label1.Top + this.label1.Height + 8;
					_FunPanel.Parent = this.comboBox1.Parent;
					_FunPanel.Visible = true;
				}
			}
			
			_Button = source;
		}

		/// <summary>
		/// A new entry defaults to ChangePage. It is appended to PropFunctions and to the list at
		/// the same position, which keeps row i and PropFunctions[i] paired.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(_Button == null)
				return;
			Prop_ButtonFunction fun = new Prop_ButtonFunction();
			fun.FunctionCode = Functions.ChangePage;
			fun.Function = FunctionBuilder.CreateFunction(_Button, fun.FunctionCode);
			_Button.PropFunctions.Add(fun);

			ListViewItem  item = BuildListView(this.listView1.Items.Count+1, fun);
			listView1.Items.Add(item);
			// Selecting the new row raises listView1_SelectedIndexChanged, which loads its combo
			// value and panel.
			this.listView1.SelectedItems.Clear();
			item.Selected = true;
			UpdateButtonState();
			if(_Button.DesignerHost.Project != null)
			{
				_Button.DesignerHost.Project.ProjectSaved = false;
			}
			return;
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if(_Button == null || listView1.SelectedItems.Count==0)
				return;
			int index = listView1.SelectedItems[0].Index;
			_Button.PropFunctions.Remove( listView1.SelectedItems[0].Tag );
			this.listView1.SelectedItems[0].Remove();
			// Selection stays at the same position, or falls back to the new last row. For
			// example, removing row index 2 out of 3 leaves 2 rows, so row index 1 is selected.
			if(this.listView1.Items.Count > index)
			{
				this.listView1.Items[index].Selected = true;
			}
			else if(this.listView1.Items.Count > 0)
			{
				this.listView1.Items[this.listView1.Items.Count-1].Selected = true;
			}
			UpdateIndex();
			UpdateButtonState();
			if(_Button.DesignerHost.Project != null)
			{
				_Button.DesignerHost.Project.ProjectSaved = false;
			}
			return;
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			if(this._Button == null || listView1.SelectedItems.Count==0)
				return;
			int index = listView1.SelectedItems[0].Index;
			if(index == 0)
				return;
			// The entry is moved up one place in PropFunctions. The rows themselves stay where
			// they are; their name texts and Tags are swapped, so each row still matches the entry
			// at its index.
			Prop_ButtonFunction  propbf = (Prop_ButtonFunction)_Button.PropFunctions[index];
			_Button.PropFunctions.RemoveAt(index);
			_Button.PropFunctions.Insert(index-1, propbf);
			ListViewItem selected = listView1.Items[index];
			ListViewItem top = listView1.Items[index-1];
			string text = selected.SubItems[1].Text;
			selected.SubItems[1].Text = top.SubItems[1].Text;
			top.SubItems[1].Text = text;
			Object prop = selected.Tag;
			selected.Tag = top.Tag;
			top.Tag = prop;
			selected.Selected = false;
			top.Selected = true;

			this.UpdateIndex();
			this.UpdateButtonState();
			if(_Button.DesignerHost.Project != null)
			{
				_Button.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			if(this._Button == null || listView1.SelectedItems.Count==0)
				return;
			// Mirrors the Up handler but moves the entry one place down, and does nothing for the
			// last row.
			int index = listView1.SelectedItems[0].Index;
			if(index == listView1.Items.Count - 1)
				return;
			Prop_ButtonFunction propbf = (Prop_ButtonFunction)_Button.PropFunctions[index];
			this._Button.PropFunctions.RemoveAt(index);
			this._Button.PropFunctions.Insert(index+1, propbf);
			ListViewItem selected = listView1.Items[index];
			ListViewItem bottom = listView1.Items[index+1];
			string text = selected.SubItems[1].Text;
			selected.SubItems[1].Text = bottom.SubItems[1].Text;
			bottom.SubItems[1].Text = text;
			Object prop = selected.Tag;
			selected.Tag = bottom.Tag;
			bottom.Tag = prop;
			selected.Selected = false;
			bottom.Selected = true;
			this.UpdateButtonState();
			if(_Button.DesignerHost.Project != null)
			{
				_Button.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void listView1_KeyDown(object sender, KeyEventArgs e)
		{
			// The Delete key behaves the same as the Remove button.
			if(e.KeyData == Keys.Delete)
			{
				this.button2_Click(sender, EventArgs.Empty);
			}
		}

		private void comboBox1_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			if(e.Button.Index == 1)
			{
				Prop_ButtonFunction fun = (Prop_ButtonFunction)this.listView1.SelectedItems[0].Tag;
			}
		}

		private void comboBox1_Leave(object sender, EventArgs e)
		{

		}

		private void comboBox1_MouseLeave(object sender, EventArgs e)
		{

		}

	}
} 
