/*
 * Edits a list of numeric ranges, each with a display text, taken from the assigned PropState.
 * Each range is shown as a row with its Min, Max and text, and the text is read and written at the
 * project's current language index. The rows are followed by one blank row whose Tag is null;
 * clicking that row or pressing Enter on it creates a new state. Clicking a cell opens an inline
 * editor over it and writes the value back when the editor loses focus. The group box beside the
 * list edits colors, transparency, glisten speed and alignment for every selected row, and
 * DataChanged is raised after each write. Copy, cut and paste go through one static buffer of
 * cloned items.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Panel_State 的摘要描述。
	/// </summary>
	public class Panel_StateText : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		#region --------- Attribute --------- //
		/// <summary>
		/// The PropertyService to Save/Load user settings.
		/// </summary>
		Vallera.DalmeRio.Service.IPropertyService _ps = null;

		/// <summary>
		/// Static, so every Panel_StateText instance shares the same buffer and items copied in one
		/// panel can be pasted into another. It holds clones, and Paste clones them again, so
		/// repeated pastes never share one item object.
		/// </summary>
		private static System.Collections.ArrayList _CopyBuffer = new System.Collections.ArrayList();
		/// <summary>
		/// The inline editor currently placed over a cell (numericUpDown1 or textBox1), or null
		/// when none is open. Its Tag holds Point(column, row) of the cell being edited. Clipboard
		/// menu handlers do nothing while this is non-null.
		/// </summary>
		System.Windows.Forms.Control _EditorControl = null;
		/// <summary>
		/// Filled by RedrawAllContent and stays null until that runs; it is shown when the
		/// 128-state limit is reached.
		/// </summary>
		string Msg_OutMaxCount;

		Vallera.DalmeRio.Property.Prop_State_2 _propState = null;

		/// <summary>
		/// Cleared during list rebuilds and select-all so OnSelectChanged does not raise
		/// SelectChanged for every intermediate selection change.
		/// </summary>
		private bool _SelectChangedEnable = true;

		/// <summary>
		/// Supplies ColorType to the color handlers, so it must be set before either color button
		/// raises OnColorChanged.
		/// </summary>
		public BaseComponent Component;
		#endregion

		#region --------- Event --------- //
		/// <summary>
		/// Raised with the index of the first selected row, or -1 when nothing is selected.
		/// </summary>
		public event Vallera.DalmeRio.Component.SelectChangedHandler SelectChanged;
		#endregion

		#region --------- Properties --------- //
		/// <summary>
		/// The setter only stores the reference and does not refresh the list. Callers run
		/// ValueUpdate afterwards to show the new states.
		/// </summary>
		public Vallera.DalmeRio.Property.Prop_State_2 PropState
		{
			get
			{
				return _propState;
			}
			set
			{
				if(value != _propState)
				{
					_propState = value;
				}
			}
		}
		#endregion

		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private Vallera.DalmeRio.UI.ListViewEx listViewEx1;
		private System.Windows.Forms.ColumnHeader chMin;
		private System.Windows.Forms.ColumnHeader chMax;
		private System.Windows.Forms.ColumnHeader chText;
		private System.Windows.Forms.TextBox textBox1;
		private DevExpress.XtraEditors.SimpleButton button4;
		private DevExpress.XtraEditors.SimpleButton button5;
		private DevExpress.XtraEditors.GroupControl gb_Text;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.CheckEdit cbTransparent;
		private DevExpress.XtraEditors.MemoEdit textBox2;
		private Vallera.DalmeRio.UI.ColorButtonEx cbForeColor;
		private Vallera.DalmeRio.UI.ColorButtonEx cbBackColor;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem miCopy;
		private System.Windows.Forms.MenuItem miPaste;
		private System.Windows.Forms.MenuItem miCut;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.MenuItem miSelectAll;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraBars.BarButtonItem barButtonItem4;
		private DevExpress.XtraBars.BarButtonItem barButtonItem5;
		private DevExpress.XtraEditors.ComboBoxEdit cbGlisten;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox sF_AlignComboBox1;
		private DevExpress.XtraEditors.LabelControl labelControl2;

		/// <summary>
		/// 設計工具所需的設計變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Panel_StateText()
		{
			InitializeComponent();
			// Unhooks the project's LanguageChanged handler when the control is disposed, so a
			// longer-lived project does not keep calling into a dead panel.
			this.Disposed += new EventHandler(Panel_StateText_Disposed);
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(_project != null)
				{
					_project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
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
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.listViewEx1 = new Vallera.DalmeRio.UI.ListViewEx();
			this.chMin = new System.Windows.Forms.ColumnHeader();
			this.chMax = new System.Windows.Forms.ColumnHeader();
			this.chText = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.miCopy = new System.Windows.Forms.MenuItem();
			this.miPaste = new System.Windows.Forms.MenuItem();
			this.miCut = new System.Windows.Forms.MenuItem();
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button4 = new DevExpress.XtraEditors.SimpleButton();
			this.button5 = new DevExpress.XtraEditors.SimpleButton();
			this.gb_Text = new DevExpress.XtraEditors.GroupControl();
			this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.cbGlisten = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.textBox2 = new DevExpress.XtraEditors.MemoEdit();
			this.cbTransparent = new DevExpress.XtraEditors.CheckEdit();
			this.cbBackColor = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.cbForeColor = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gb_Text)).BeginInit();
			this.gb_Text.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbGlisten.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbTransparent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.numericUpDown1.Location = new System.Drawing.Point(48, 192);
			this.numericUpDown1.Maximum = new System.Decimal(new int[] {
																		   2147483647,
																		   0,
																		   0,
																		   0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(80, 21);
			this.numericUpDown1.TabIndex = 2;
			this.numericUpDown1.Visible = false;
			this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
			this.numericUpDown1.Enter += new System.EventHandler(this.numericUpDown1_Enter);
			this.numericUpDown1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown1_KeyDown);
			// 
			// listViewEx1
			// 
			this.listViewEx1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.listViewEx1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.listViewEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewEx1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.chMin,
																						  this.chMax,
																						  this.chText});
			this.listViewEx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listViewEx1.FullRowSelect = true;
			this.listViewEx1.GridLines = true;
			this.listViewEx1.HideSelection = false;
			this.listViewEx1.Location = new System.Drawing.Point(0, 32);
			this.listViewEx1.Name = "listViewEx1";
			this.listViewEx1.Size = new System.Drawing.Size(344, 280);
			this.listViewEx1.TabIndex = 0;
			this.listViewEx1.UseCompatibleStateImageBehavior = false;
			this.listViewEx1.View = System.Windows.Forms.View.Details;
			this.listViewEx1.OnScrollChanged += new System.EventHandler(this.listViewEx1_OnScrollChanged);
			this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
			this.listViewEx1.OnClickCell += new Vallera.DalmeRio.UI.CellClickEventHandle(this.listViewEx1_OnClickCell);
			this.listViewEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseDown);
			this.listViewEx1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewEx1_KeyDown);
			// 
			// chMin
			// 
			this.chMin.Text = "Min";
			this.chMin.Width = 106;
			// 
			// chMax
			// 
			this.chMax.Text = "Max";
			this.chMax.Width = 106;
			// 
			// chText
			// 
			this.chText.Text = "Text";
			this.chText.Width = 130;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.miCopy,
																						 this.miPaste,
																						 this.miCut,
																						 this.miDelete,
																						 this.menuItem5,
																						 this.miSelectAll});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// miCopy
			// 
			this.miCopy.Index = 0;
			this.miCopy.OwnerDraw = true;
			this.miCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.miCopy.Text = "複製";
			this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// miPaste
			// 
			this.miPaste.Index = 1;
			this.miPaste.OwnerDraw = true;
			this.miPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.miPaste.Text = "貼上";
			this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
			// 
			// miCut
			// 
			this.miCut.Index = 2;
			this.miCut.OwnerDraw = true;
			this.miCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.miCut.Text = "剪下";
			this.miCut.Click += new System.EventHandler(this.miCut_Click);
			// 
			// miDelete
			// 
			this.miDelete.Index = 3;
			this.miDelete.OwnerDraw = true;
			this.miDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.miDelete.Text = "刪除";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.OwnerDraw = true;
			this.menuItem5.Text = "-";
			// 
			// miSelectAll
			// 
			this.miSelectAll.Index = 5;
			this.miSelectAll.OwnerDraw = true;
			this.miSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.miSelectAll.Text = "全選";
			this.miSelectAll.Click += new System.EventHandler(this.miSelectedAll_Click);
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBox1.Location = new System.Drawing.Point(168, 184);
			this.textBox1.MaxLength = 500;
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(128, 24);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "textBox1";
			this.textBox1.Visible = false;
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(112, 0);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(112, 32);
			this.button4.TabIndex = 12;
			this.button4.Text = "Remove";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(0, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(112, 32);
			this.button5.TabIndex = 11;
			this.button5.Text = "Add";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// gb_Text
			// 
			this.gb_Text.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.gb_Text.Controls.Add(this.sF_AlignComboBox1);
			this.gb_Text.Controls.Add(this.labelControl2);
			this.gb_Text.Controls.Add(this.cbGlisten);
			this.gb_Text.Controls.Add(this.labelControl1);
			this.gb_Text.Controls.Add(this.textBox2);
			this.gb_Text.Controls.Add(this.cbTransparent);
			this.gb_Text.Controls.Add(this.cbBackColor);
			this.gb_Text.Controls.Add(this.label3);
			this.gb_Text.Controls.Add(this.cbForeColor);
			this.gb_Text.Controls.Add(this.label2);
			this.gb_Text.Location = new System.Drawing.Point(344, 32);
			this.gb_Text.Name = "gb_Text";
			this.gb_Text.Size = new System.Drawing.Size(350, 280);
			this.gb_Text.TabIndex = 13;
			this.gb_Text.Text = "Property";
			// 
			// sF_AlignComboBox1
			// 
			this.sF_AlignComboBox1.Location = new System.Drawing.Point(120, 128);
			this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
			this.sF_AlignComboBox1.Size = new System.Drawing.Size(112, 21);
			this.sF_AlignComboBox1.TabIndex = 27;
			this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.BottomCenter;
			this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(16, 132);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(55, 14);
			this.labelControl2.TabIndex = 26;
			this.labelControl2.Text = "Alignment";
			// 
			// cbGlisten
			// 
			this.cbGlisten.Location = new System.Drawing.Point(120, 96);
			this.cbGlisten.Name = "cbGlisten";
			this.cbGlisten.Properties.AutoHeight = false;
			this.cbGlisten.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
			this.cbGlisten.Properties.Items.AddRange(new object[] {
																	  "無",
																	  "快速",
																	  "中速",
																	  "慢速"});
			this.cbGlisten.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbGlisten.Size = new System.Drawing.Size(112, 21);
			this.cbGlisten.TabIndex = 22;
			this.cbGlisten.SelectedValueChanged += new System.EventHandler(this.cbGlisten_SelectedValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(16, 100);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(36, 14);
			this.labelControl1.TabIndex = 21;
			this.labelControl1.Text = "Glisten";
			// 
			// textBox2
			// 
			this.textBox2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBox2.Location = new System.Drawing.Point(16, 160);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(329, 112);
			this.textBox2.TabIndex = 17;
			this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
			// 
			// cbTransparent
			// 
			this.cbTransparent.Location = new System.Drawing.Point(243, 65);
			this.cbTransparent.Name = "cbTransparent";
			this.cbTransparent.Properties.Caption = "Transparent";
			this.cbTransparent.Size = new System.Drawing.Size(96, 19);
			this.cbTransparent.TabIndex = 16;
			this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
			// 
			// cbBackColor
			// 
			this.cbBackColor.Location = new System.Drawing.Point(120, 64);
			this.cbBackColor.Name = "cbBackColor";
			this.cbBackColor.SelectColor = System.Drawing.SystemColors.Control;
			this.cbBackColor.Size = new System.Drawing.Size(112, 21);
			this.cbBackColor.TabIndex = 15;
			this.cbBackColor.OnColorChanged += new System.EventHandler(this.cbBackColor_OnColorChange);
			// 
			// label3
			// 
			this.label3.Appearance.Options.UseTextOptions = true;
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label3.Location = new System.Drawing.Point(16, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(95, 14);
			this.label3.TabIndex = 14;
			this.label3.Text = "Background Color";
			// 
			// cbForeColor
			// 
			this.cbForeColor.Location = new System.Drawing.Point(120, 32);
			this.cbForeColor.Name = "cbForeColor";
			this.cbForeColor.SelectColor = System.Drawing.SystemColors.Control;
			this.cbForeColor.Size = new System.Drawing.Size(112, 21);
			this.cbForeColor.TabIndex = 13;
			this.cbForeColor.OnColorChanged += new System.EventHandler(this.cbForeColor_OnColorChange);
			// 
			// label2
			// 
			this.label2.Appearance.Options.UseTextOptions = true;
			this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label2.Location = new System.Drawing.Point(16, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(94, 14);
			this.label2.TabIndex = 0;
			this.label2.Text = "Foreground Color";
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																									new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
																									new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
																									new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
																									new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
																									new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5, true)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "複製";
			this.barButtonItem1.Id = 0;
			this.barButtonItem1.Name = "barButtonItem1";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// barButtonItem2
			// 
			this.barButtonItem2.Caption = "貼上";
			this.barButtonItem2.Id = 1;
			this.barButtonItem2.Name = "barButtonItem2";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// barButtonItem3
			// 
			this.barButtonItem3.Caption = "剪下";
			this.barButtonItem3.Id = 2;
			this.barButtonItem3.Name = "barButtonItem3";
			this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			// 
			// barButtonItem4
			// 
			this.barButtonItem4.Caption = "刪除";
			this.barButtonItem4.Id = 3;
			this.barButtonItem4.Name = "barButtonItem4";
			this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
			// 
			// barButtonItem5
			// 
			this.barButtonItem5.Caption = "全選";
			this.barButtonItem5.Id = 4;
			this.barButtonItem5.Name = "barButtonItem5";
			this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				  this.barButtonItem1,
																				  this.barButtonItem2,
																				  this.barButtonItem3,
																				  this.barButtonItem4,
																				  this.barButtonItem5});
			this.barManager1.MaxItemId = 5;
			// 
			// Panel_StateText
			// 
			this.Appearance.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.gb_Text);
			this.Controls.Add(this.listViewEx1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "Panel_StateText";
			this.Size = new System.Drawing.Size(701, 312);
			this.Leave += new System.EventHandler(this.Panel_StateText_Leave);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gb_Text)).EndInit();
			this.gb_Text.ResumeLayout(false);
			this.gb_Text.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbGlisten.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbTransparent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
        private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            barButtonItem1.Enabled = IsCopy();
            barButtonItem2.Enabled = IsPaste();
            barButtonItem3.Enabled = IsCopy();
            barButtonItem4.Enabled = IsDelete();
            
        }
		/// <summary>
		/// Rebuilds the rows from _propState, then selects row 0 and loads it into the property
		/// group. Row 0 always exists here because UpdateListView appends the blank row. With no
		/// states, row 0 is that blank row, so UpdateTextProperty disables the group.
		/// </summary>
		public void ValueUpdate()
		{
			if(_propState == null)
				return;

			UpdateListView();
            listViewEx1.SelectedItems.Clear();
            listViewEx1.SetFocusItem(0);
            listViewEx1.Items[0].Selected = true;                
            UpdateTextProperty(listViewEx1.Items[0]);
        }
       
        /// <summary>
        /// Shows or hides the glisten and alignment rows and moves the memo to fill the space. With
        /// the group height of 280, true gives top 160 and height 280-160-8 = 112. False gives top
        /// 96 and height 176.
        /// </summary>
        public bool UseGlistenAndAlign
        {
            set
            {
                labelControl1.Visible = value;
                cbGlisten.Visible = value;
                labelControl2.Visible = value;
                sF_AlignComboBox1.Visible = value;
                if (value)
                {
                    textBox2.Location = new System.Drawing.Point(textBox2.Location.X, 160);
                    textBox2.Size = new System.Drawing.Size(textBox2.Size.Width, gb_Text.Size.Height - 160 - 8);
                }
                else
                {
                    textBox2.Location = new System.Drawing.Point(textBox2.Location.X, 96);
                    textBox2.Size = new System.Drawing.Size(textBox2.Size.Width, gb_Text.Size.Height - 96 - 8);
                }
            }
        }
        Project.IProject _project = null;
        /// <summary>
        /// Moves the LanguageChanged subscription from the old project to the new one. Returning
        /// early when the project is unchanged keeps the handler from being attached twice.
        /// </summary>
        public Project.IProject Project
        {
            get { return _project; }
            set
            {
                if (_project == value)
                    return;
                if (_project != null)
                {
                    _project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
                }

                _project = value;

                if (_project != null)
                {
                    _project.LanguageChanged += new EventHandler(Project_LanguageChanged);
                }
            }
        }


        #region --------- Redraw Manager --------- //
        #region IRedrawAllContent imple //

        /// <summary>
        /// Loads UI strings from the resource base name "Vallera.DalmeRio.Component." plus the
        /// workbench UI language, looked up in this control's assembly.
        /// </summary>
        public void RedrawAllContent()
        {
            _ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            string cultureName = "Vallera.DalmeRio.Component." + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            System.Resources.ResourceManager rm =
                new System.Resources.ResourceManager
                (cultureName, this.GetType().Assembly);

            listViewEx1.Columns[0].Text = rm.GetString("Start");
            listViewEx1.Columns[1].Text = rm.GetString("End");
            listViewEx1.Columns[2].Text = rm.GetString("Text");
            
            gb_Text.Text = rm.GetString("TextProperty");
            label2.Text = rm.GetString("ForeColor");
            label3.Text = rm.GetString("BackColor");
            cbTransparent.Text = rm.GetString("BcTransparent");
            
            Msg_OutMaxCount = rm.GetString("Msg_OutMaxCount");

            miCopy.Text = rm.GetString("Copy");
            miPaste.Text = rm.GetString("Paste");
            miCut.Text = rm.GetString("Cut");
            miDelete.Text = rm.GetString("Delete");
            miSelectAll.Text = rm.GetString("SelectAll");

            button4.Text = rm.GetString("DeleteState");
            button5.Text = rm.GetString("AddState");

            barButtonItem1.Caption = rm.GetString("Copy");
            barButtonItem2.Caption = rm.GetString("Paste");
            barButtonItem3.Caption = rm.GetString("Cut");
            barButtonItem4.Caption = rm.GetString("Delete");
            barButtonItem5.Caption = rm.GetString("SelectAll");

            labelControl1.Text = rm.GetString("Glisten");
            labelControl2.Text = rm.GetString("TextAlign");

            // Replacing the combo's item texts can disturb its selection, so the index is saved
            // and restored around the change.
            int index = cbGlisten.SelectedIndex;
            cbGlisten.Properties.Items[0] = rm.GetString("None");
            cbGlisten.Properties.Items[1] = rm.GetString("FastSpeed");
            cbGlisten.Properties.Items[2] = rm.GetString("MiddleSpeed");
            cbGlisten.Properties.Items[3] = rm.GetString("SlowSpeed");
            cbGlisten.SelectedIndex = index;
        }


        #endregion

        #endregion

        #region --------- Private --------- //
        /// <summary>
        /// The index passed is the first selected row, which may be the blank row.
        /// </summary>
        void OnSelectChanged()
        {
            if(SelectChanged != null && _SelectChangedEnable)
            {
                if(listViewEx1.SelectedIndices.Count == 0)
                    SelectChanged(this, -1);
                else
                    SelectChanged(this, listViewEx1.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// Appends the blank row. Its null Tag marks it as the "new state" row in the click, key,
        /// copy and delete logic. It has three sub-items, so the editors can address columns 0 to 2
        /// on it.
        /// </summary>
        void Insert_LastRecord()
        {
            ListViewItem item = new ListViewItem();
            item.SubItems[0].Text = "";
            item.ImageIndex = -1;
            item.SubItems[0].ForeColor = Color.Black;
			item.SubItems[0].BackColor = Color.White;
            item.SubItems.Add("", Color.Black, Color.White, listViewEx1.Font);
            item.SubItems.Add("", Color.Black, Color.White, listViewEx1.Font);
            item.Tag = null;
            listViewEx1.Items.Add(item);
        }
        /// <summary>
        /// Tag keeps a reference to the state item itself, so the editors and property handlers
        /// change the stored state directly through the row.
        /// </summary>
        private ListViewItem New_ListViewItem(Vallera.DalmeRio.Property.Prop_StateItem_2 data)
        {
            int langIndex = 0;
            if(Project != null)
                langIndex = Project.LangIndex;
            ListViewItem item = new ListViewItem();
            item.Text = data.MinValue.ToString();
            item.ForeColor = Color.Black;
			item.BackColor = Color.White;
            item.SubItems.Add(data.MaxValue.ToString(),
                Color.Black,
				Color.White,
                listViewEx1.Font);
            item.SubItems.Add(data.Text.Text[langIndex],
                Color.Black,
				Color.White,
                listViewEx1.Font);
            item.Tag = data;
            return item;
        }
        /// <summary>
        /// Hides the editor first because its Tag holds a row index that becomes meaningless once
        /// the rows are cleared.
        /// </summary>
        void UpdateListView()
        {
            HideEditorControl();
            _SelectChangedEnable = false;
            listViewEx1.Items.Clear();
            // With no PropState the list is left completely empty, without even the blank row.
            if(_propState == null)
                return;

            foreach(Object state in _propState.States)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 data = state as Vallera.DalmeRio.Property.Prop_StateItem_2;                
                listViewEx1.Items.Add(New_ListViewItem(data));
            }
            // The blank row is added last, so every real state has an index lower than Items.Count
            // - 1.
            Insert_LastRecord();
            _SelectChangedEnable = true;
        }
        /// <summary>
        /// Creates a state, appends it to States, and inserts its row just above the blank row. It
        /// returns null after showing an error once 128 states exist. The new range starts one past
        /// the previous state's Max: a last Max of 10 gives Min = Max = 11. A last Max of
        /// 2147483647 gives Min = Max = 2147483647, which keeps the value within numericUpDown1's
        /// maximum. The first state keeps the Min and Max set by Prop_StateItem_2's constructor.
        /// </summary>
        Vallera.DalmeRio.Property.Prop_StateItem_2 New_State()
        {
            if (_propState.States.Count >= 128)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.FindForm(), Msg_OutMaxCount, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            Vallera.DalmeRio.Property.Prop_StateItem_2 data = new Vallera.DalmeRio.Property.Prop_StateItem_2();
			data.Text.BackColor = Color.White;
			data.Text.ForeColor = Color.Black;

            if(_propState.States.Count > 0)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 lastState = _propState.States[_propState.States.Count - 1] as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(lastState.MaxValue < (uint)int.MaxValue)
                    data.MinValue = lastState.MaxValue + 1;
                else
                    data.MinValue = lastState.MaxValue;
                data.MaxValue = data.MinValue;
            }

            _propState.States.Add(data);
            listViewEx1.Items.Insert(listViewEx1.Items.Count - 1, New_ListViewItem(data));
            return data;
        }
        /// <summary>
        /// Clearing Tag before hiding makes the editor's Leave handler return without writing, so
        /// Escape discards the edit. The menu items disabled while the editor was open are enabled
        /// again.
        /// </summary>
        void HideEditorControl()
        {
            if(_EditorControl != null)
            {
                _EditorControl.Tag = null;
                _EditorControl.Visible = false;
                _EditorControl = null;

                miCopy.Enabled = true;
                miCut.Enabled = true;
                miPaste.Enabled = true;
                miDelete.Enabled = true;
            }
        }

        /// <summary>
        /// gb_Text.Tag is null while the group's controls are being filled. Their change handlers
        /// check it and return, so loading values does not write them back into the selected items.
        /// With no item, or with the blank row, the group is disabled and Tag stays null.
        /// </summary>
        void UpdateTextProperty(ListViewItem item)
        {
            Vallera.DalmeRio.Property.Prop_StateItem_2 data = null;
            if (item != null)
            {
                data = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
            }
            gb_Text.Tag = null;
            if(data == null)
            {
                gb_Text.Enabled = false;
                return;
            }
            else
            {
                gb_Text.Enabled = true;
                int index = 0;
                if(Project != null)
                    index = Project.LangIndex;
                textBox2.Text = data.Text.Text[index];
                cbForeColor.SelectColor = data.Text.ForeColor;
                cbBackColor.SelectColor = data.Text.BackColor;
                cbTransparent.Checked = data.Text.BackTransparent;
                // Relies on GlistenSpeed values matching cbGlisten's item order: none, fast,
                // middle, slow.
                cbGlisten.SelectedIndex = (int)data.Speed;
                sF_AlignComboBox1.Value = data.TextAlign;
            }
            gb_Text.Tag = item;
        }
        #endregion

        #region --------- ListViewEx1 --------- //
        /// <summary>
        /// The property group always shows the first selected row, even when several rows are
        /// selected.
        /// </summary>
        private void listViewEx1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(_propState == null)
                return;

            if(listViewEx1.SelectedItems.Count != 0)
            {
                UpdateTextProperty(listViewEx1.SelectedItems[0]);
            }
            else
            {
                UpdateTextProperty(null);
            }

            OnSelectChanged();
        }
        /// <summary>
        /// On Enter, focusing the list makes the open editor lose focus, and its Leave handler
        /// commits the value because its Tag is still set. If the focused row is the blank row, a
        /// new state is then added. Escape cancels the edit instead.
        /// </summary>
        private void listViewEx1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                if (_EditorControl != null)
                {
                    listViewEx1.Focus();
                    _EditorControl = null;
                }
                if (listViewEx1.FocusedItem != null && listViewEx1.FocusedItem.Tag == null)
                {
                    New_State();
                }                
                
            }
            else if(e.KeyCode == Keys.Escape)
            {
                HideEditorControl();
            }
        }
        /// <summary>
        /// A click on the blank row first creates a state. The new item is inserted where the blank
        /// row was, so rowIndex now addresses it. For example, with states at rows 0 to 2 and the
        /// blank row at 3, clicking row 3 inserts the new state at 3 and the blank row moves to 4.
        /// If the 128-state limit stops creation, no editor is opened.
        /// </summary>
        private void listViewEx1_OnClickCell(object sender, int rowIndex, int colIndex, System.Drawing.Rectangle cellBounds)
        {
            // Only hides the previous editor and keeps its Tag, so its Leave still commits the
            // earlier edit.
            if(_EditorControl != null)
            {
                _EditorControl.Visible = false;
            }

            if (listViewEx1.Items[rowIndex].Tag == null)
            {
                if (New_State() == null)
                    return;
                listViewEx1.SelectedItems.Clear();
                listViewEx1.SetFocusItem(listViewEx1.Items.Count - 2);
                listViewEx1.Items[listViewEx1.Items.Count - 2].Selected = true;
            }

            // Columns 0 and 1 (Min and Max) use the numeric editor, and every other column uses
            // the text box.
            if(colIndex >= 0 && colIndex <= 1)
            {                
                _EditorControl = numericUpDown1;                
            }
            else
            {                
                textBox1.Text = "";
                _EditorControl = textBox1;                
            }

            _EditorControl.Tag = new Point(colIndex, rowIndex);
            _EditorControl.Left = cellBounds.Left;
            _EditorControl.Width = cellBounds.Width;
            _EditorControl.Height = cellBounds.Height;
            // Centers the editor vertically in the cell. When the control keeps the height
            // assigned just above, this equals cellBounds.Top.
            _EditorControl.Top = (cellBounds.Top + cellBounds.Height / 2) - _EditorControl.Height / 2;
            _EditorControl.Visible = true;
            // Parenting the editor to the list makes cellBounds, which are in list coordinates,
            // position it correctly.
            _EditorControl.Parent = listViewEx1;
            _EditorControl.Focus();
            _EditorControl.Select();

            // These menu items stay disabled until HideEditorControl runs.
            miCopy.Enabled = false;
            miCut.Enabled = false;
            miPaste.Enabled = false;
            miDelete.Enabled = false;
        }

        /// <summary>
        /// The editor would no longer line up with its cell after scrolling, so it is hidden. Its
        /// Tag is kept, so leaving it still commits.
        /// </summary>
        private void listViewEx1_OnScrollChanged(object sender, System.EventArgs e)
        {
            if(_EditorControl != null)
            {
                _EditorControl.Visible = false;
            }
        }

        private void numericUpDown1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                HideEditorControl();
            }
        }
        #endregion

        #region --------- Editor --------- //
        /// <summary>
        /// Commits the numeric value into Min (column 0) or Max (column 1) of the state at the
        /// tagged row, and updates that cell's text. Casting to uint is valid because the control's
        /// range is 0 to int.MaxValue.
        /// </summary>
        private void numericUpDown1_Leave(object sender, System.EventArgs e)
        {
            numericUpDown1.Visible = false;
            if(numericUpDown1.Tag == null)
                return;            
            Point tag = (Point)numericUpDown1.Tag;
            Vallera.DalmeRio.Property.Prop_StateItem_2 prop = (Vallera.DalmeRio.Property.Prop_StateItem_2)listViewEx1.Items[tag.Y].Tag;
            if(tag.X == 0)
            {
                prop.MinValue = (uint)numericUpDown1.Value;
            }
            else
            {
                prop.MaxValue = (uint)numericUpDown1.Value;
            }
            listViewEx1.Items[tag.Y].SubItems[tag.X].Text = numericUpDown1.Value.ToString();
            HideEditorControl();
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Loads the state's current Min or Max and selects all its digits, so typing replaces the
        /// value.
        /// </summary>
        private void numericUpDown1_Enter(object sender, System.EventArgs e)
        {
            if(numericUpDown1.Tag == null)
                return;
            
            Point tag = (Point)numericUpDown1.Tag;
            Vallera.DalmeRio.Property.Prop_StateItem_2 prop = (Vallera.DalmeRio.Property.Prop_StateItem_2)listViewEx1.Items[tag.Y].Tag;
            if(tag.X == 0)
            {
                numericUpDown1.Value = prop.MinValue;
            }
            else
            {
                numericUpDown1.Value = prop.MaxValue;
            }
            numericUpDown1.Select(0, numericUpDown1.Value.ToString().Length);
        }
        #endregion

        #region --------- Copy/Cut/Paste/Delete/SelectAll --------- //
        /// <summary>
        /// Pasting is possible whenever the shared buffer holds anything, regardless of this
        /// panel's selection.
        /// </summary>
        public bool IsPaste()
        {
            if(_CopyBuffer.Count == 0)
                return false;
            return true;
        }
        /// <summary>
        /// Replaces the buffer with clones of the selected states and skips the blank row.
        /// </summary>
        public bool Copy()
        {
            if(!IsCopy())
                return false;

            _CopyBuffer.Clear();
            foreach(ListViewItem item in listViewEx1.SelectedItems)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 data = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(data == null)
                    continue;
                _CopyBuffer.Add(data.Clone());
            }
            return true;
        }
        /// <summary>
        /// Copies first, then removes the same selection, so the buffer keeps clones of the removed
        /// states.
        /// </summary>
        public bool Cut()
        {
            if(!IsCut())
                return false;
            Copy();
            Delete();
            return true;
        }
        /// <summary>
        /// IsCut, IsCopy and IsDelete use the same rule: at least one row is selected, and the
        /// selection is not only the blank row.
        /// </summary>
        public bool IsCut()
        {
            if(listViewEx1.SelectedItems.Count == 0)
                return false;
            if(listViewEx1.SelectedItems.Count == 1 && listViewEx1.SelectedItems[0].Tag == null)
                return false;
            return true;
        }
        public bool IsCopy()
        {
            if(listViewEx1.SelectedItems.Count == 0)
                return false;
            if(listViewEx1.SelectedItems.Count == 1 && listViewEx1.SelectedItems[0].Tag == null)
                return false;
            return true;
        }
        public bool Delete()
        {
            if(!IsDelete())
                return false;
            // The selection is copied to an array first because removing rows changes
            // SelectedItems while it is being iterated.
            ListViewItem[] removeItems = new ListViewItem[listViewEx1.SelectedItems.Count];
            listViewEx1.SelectedItems.CopyTo(removeItems, 0);
            foreach(ListViewItem item in removeItems)
            {
                // The blank row has a null Tag, so it is never removed.
                if(item.Tag != null)
                {
                    listViewEx1.Items.Remove(item);
                    _propState.States.Remove(item.Tag);
                }
            }
            // Re-selects the focused row so the property group and SelectChanged follow a
            // remaining row.
            if(listViewEx1.FocusedItem != null)
                listViewEx1.FocusedItem.Selected = true;
            return true;
        }
        public bool IsDelete()
        {
            if(listViewEx1.SelectedItems.Count == 0)
                return false;
            if(listViewEx1.SelectedItems.Count == 1 && listViewEx1.SelectedItems[0].Tag == null)
                return false;
            return true;
        }
        /// <summary>
        /// Appends clones of the buffered states after the existing ones, always just above the
        /// blank row. On reaching 128 states it shows the error and stops; items pasted before that
        /// remain, and the method still returns true.
        /// </summary>
        public bool Paste()
        {
            if(!IsPaste())
                return false;

            foreach(Vallera.DalmeRio.Property.Prop_StateItem_2 data in _CopyBuffer)
            {
                if (_propState.States.Count >= 128)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this.FindForm(), Msg_OutMaxCount, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                Vallera.DalmeRio.Property.Prop_StateItem_2 newdata = (Vallera.DalmeRio.Property.Prop_StateItem_2)data.Clone();
                _propState.States.Add(newdata);
                ListViewItem item = New_ListViewItem(newdata);
                listViewEx1.Items.Insert(listViewEx1.Items.Count - 1, item);
            }
            return true;
        }
        private void miCopy_Click(object sender, System.EventArgs e)
        {
            if (_EditorControl == null)
                Copy();
        }

        private void miPaste_Click(object sender, System.EventArgs e)
        {
            if (_EditorControl == null)
                Paste();
        }

        private void miCut_Click(object sender, System.EventArgs e)
        {
            if (_EditorControl == null)
                Cut();
        }

        private void miDelete_Click(object sender, System.EventArgs e)
        {
            if (_EditorControl == null)
                Delete();
        }

        private void miSelectedAll_Click(object sender, System.EventArgs e)
        {
            // Selects every row, including the blank row. Each selection change still reloads the
            // property group through SelectedIndexChanged.
            _SelectChangedEnable = false;
            foreach(ListViewItem item in listViewEx1.Items)
            {
                item.Selected = true;
            }
            _SelectChangedEnable = true;
        }

        /// <summary>
        /// Cut is enabled with IsCopy, which applies the same rule as IsCut.
        /// </summary>
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            miCopy.Enabled = IsCopy();
            miPaste.Enabled = IsPaste();
            miCut.Enabled = IsCopy();
            miDelete.Enabled = IsDelete();
        }
        #endregion

        #region --------- DevEx Menu Event --------- //
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_EditorControl == null)
                Copy();
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_EditorControl == null)
                Paste();
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_EditorControl == null)
                Cut();
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_EditorControl == null)
                Delete();
        }

        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            _SelectChangedEnable = false;
            foreach (ListViewItem item in listViewEx1.Items)
            {
                item.Selected = true;
            }
            _SelectChangedEnable = true;
        }

        private void popupMenu1_BeforePopup(object sender, System.EventArgs e)
        {
            barButtonItem1.Enabled = IsCopy();
            barButtonItem2.Enabled = IsPaste();
            barButtonItem3.Enabled = IsCopy();
            barButtonItem4.Enabled = IsDelete();
        }
        #endregion

        #region --------- Property Event --------- //
        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                HideEditorControl();
            }
        }

        /// <summary>
        /// Starts the text editor with the cell's current text, selected so typing replaces it.
        /// </summary>
        private void textBox1_Enter(object sender, System.EventArgs e)
        {
            if(textBox1.Tag == null)
                return;
            Point tag = (Point)textBox1.Tag;
            Vallera.DalmeRio.Property.Prop_StateItem_2 prop = (Vallera.DalmeRio.Property.Prop_StateItem_2)listViewEx1.Items[tag.Y].Tag;
            textBox1.Text = listViewEx1.Items[tag.Y].SubItems[tag.X].Text;
            textBox1.SelectAll();
        }

        /// <summary>
        /// Writes the text into the state at the current language index and refreshes the cell. It
        /// then reloads the property group so the memo matches; UpdateTextProperty nulls
        /// gb_Text.Tag while it loads, so the memo's TextChanged handler does not write the text
        /// again.
        /// </summary>
        private void textBox1_Leave(object sender, System.EventArgs e)
        {
            textBox1.Visible = false;
            if(textBox1.Tag == null)
                return;
			
            Point tag = (Point)textBox1.Tag;
            Vallera.DalmeRio.Property.Prop_StateItem_2 prop = (Vallera.DalmeRio.Property.Prop_StateItem_2)listViewEx1.Items[tag.Y].Tag;
            int index = 0;
            if(Project != null)
                index = Project.LangIndex;
            prop.Text.Text[index] = textBox1.Text;
            listViewEx1.Items[tag.Y].SubItems[tag.X].Text = prop.Text.Text[index];
            UpdateTextProperty(listViewEx1.Items[tag.Y]);
            HideEditorControl();
            OnDataChanged(EventArgs.Empty);
        }


        #endregion

        /// <summary>
        /// Rebuilds the rows so the text column and the memo show the newly selected language.
        /// </summary>
        private void Project_LanguageChanged(object sender, EventArgs e)
        {
            ValueUpdate();
        }
        /// <summary>
        /// Like the other property handlers below, this applies the value to every selected state,
        /// not just the one shown, and skips the blank row.
        /// </summary>
        private void cbTransparent_CheckedChanged(object sender, System.EventArgs e)
        {
            if(gb_Text.Tag == null)
                return;

            foreach(ListViewItem item in listViewEx1.SelectedItems)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 prop = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(prop != null)
                {
                    prop.Text.BackTransparent = cbTransparent.Checked;
                }
            }
            OnDataChanged(EventArgs.Empty);
        }

        private void cbBackColor_OnColorChange(object sender, System.EventArgs e)
        {
            if(gb_Text.Tag == null)
                return;

            foreach(ListViewItem item in listViewEx1.SelectedItems)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 prop = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(prop != null)
				{
					// The chosen color is passed through ColorConvert for the component's color
					// type and written back to the button, so the button shows the color that is
					// actually stored.
					cbBackColor.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(cbBackColor.SelectColor, Component.ColorType);
                    prop.Text.BackColor = cbBackColor.SelectColor;
				}
            }
            OnDataChanged(EventArgs.Empty);
        }

        private void cbForeColor_OnColorChange(object sender, System.EventArgs e)
        {
            if(gb_Text.Tag == null)
                return;

            foreach(ListViewItem item in listViewEx1.SelectedItems)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 prop = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(prop != null)
				{
					cbForeColor.SelectColor = Vallera.DalmeRio.ImageProcess.ColorConvert(cbForeColor.SelectColor, Component.ColorType);
                    prop.Text.ForeColor = cbForeColor.SelectColor;
				}
            }
            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Leaving the panel resets the selection to the first row.
        /// </summary>
        private void Panel_StateText_Leave(object sender, System.EventArgs e)
        {
            listViewEx1.SelectedItems.Clear();
            if(listViewEx1.Items.Count > 0)
                listViewEx1.Items[0].Selected = true;
        }

        private void Panel_StateText_Disposed(object sender, System.EventArgs e)
        {
            if(Project != null)
            {
                Project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
            }
        }

        /// <summary>
        /// Runs on every keystroke and writes the memo text into each selected state at the current
        /// language index and into that row's text column.
        /// </summary>
        private void textBox2_TextChanged(object sender, System.EventArgs e)
        {
            if(gb_Text.Tag == null)
                return;

            foreach(ListViewItem item in listViewEx1.SelectedItems)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 prop = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(prop == null)
                    continue;
                int index = 0;
                if(Project != null)
                    index = Project.LangIndex;
                prop.Text.Text[index] = textBox2.Text;
                item.SubItems[2].Text = textBox2.Text;               
            }
            OnDataChanged(EventArgs.Empty);
        }
        private void button5_Click(object sender, System.EventArgs e)
        {
            this.New_State();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// Only a single right-click opens the DevExpress popup, at the cursor's screen position.
        /// </summary>
        private void listViewEx1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                popupMenu1.ShowPopup(Control.MousePosition);
            }
        }

        private void cbGlisten_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if(gb_Text.Tag == null)
                return;

            foreach(ListViewItem item in listViewEx1.SelectedItems)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 prop = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(prop != null)
                {                
                    // The combo index is cast directly to GlistenSpeed, which depends on the same
                    // item order used in UpdateTextProperty.
                    prop.Speed = (Vallera.DalmeRio.Property.GlistenSpeed)cbGlisten.SelectedIndex;
                }
            }
            OnDataChanged(EventArgs.Empty);
        }

        private void sF_AlignComboBox1_ValueChanged(object sender, System.EventArgs e)
        {
            if(gb_Text.Tag == null)
                return;

            foreach(ListViewItem item in listViewEx1.SelectedItems)
            {
                Vallera.DalmeRio.Property.Prop_StateItem_2 prop = item.Tag as Vallera.DalmeRio.Property.Prop_StateItem_2;
                if(prop == null)
                    continue;

                prop.TextAlign = sF_AlignComboBox1.Value;
            }
            OnDataChanged(EventArgs.Empty);
        }

        #region --------- Event --------- //
        public event EventHandler DataChanged;
        /// <summary>
        /// Raised after the inline editors or property controls write into a state.
        /// </summary>
        void OnDataChanged(EventArgs arg)
        {
            if(DataChanged != null)
            {
                DataChanged(this, arg);
            }
        }
        #endregion
    }
}
