/*
 * Shows a modal form that creates or edits one variable of a project, with the result stored
 * through the project's variable manager. The caller sets CorrIndex (an empty Guid means a new
 * variable, any other value means editing) and the type-enable flags before showing the form,
 * because the Load handler reads both. On load the enabled types are built first, then the
 * connection list gets a built-in "Internal_HMI" entry plus the connection manager's items.
 * Picking a connection selects a controller whose supported data types filter the type list, and
 * picking a type decides whether the length can change. OK checks the input, has the controller
 * parse the address text, then adds or updates the variable and closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vallera.DalmeRio.Device;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 編輯器
	/// </summary>
	public class VariableEditorDialog : DevExpress.XtraEditors.XtraForm, IRedrawAllContent
	{
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.MemoEdit CommentME;
		private DevExpress.XtraEditors.SpinEdit LengthSE;
		private DevExpress.XtraEditors.ComboBoxEdit TypeCB;
		private DevExpress.XtraEditors.ComboBoxEdit ConnectCB;
		private DevExpress.XtraEditors.TextEdit NameTE;
		private DevExpress.XtraEditors.SimpleButton no_button;
		private DevExpress.XtraEditors.SimpleButton yes_button;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set only by the CorrIndex setter, and read by Load, RedrawAllContent and the OK handler
		/// to choose between the new and edit paths.
		/// </summary>
		private EditorMode _editorMode;
		private VariableManager _vm;
		private ConnectManager _cm;
		private Project.IProject _project;
		private string _varName;
		/// <summary>
		/// ID of the variable being edited; after a new variable is added on OK it is replaced with
		/// that variable's ID.
		/// </summary>
		private Guid _corrindex = Guid.Empty;
		/// <summary>
		/// Enabled type items in the fixed BOOL-to-STRING order, built by InitialSupportType and
		/// filtered each time the connection changes; stays null until Load runs.
		/// </summary>
		private System.Collections.ArrayList _typeFlags = null;
		/// <summary>
		/// Created by RedrawAllContent; the OK handler's warning texts all come from it, so it must
		/// exist before OK is pressed.
		/// </summary>
		private ResourceManager _rm;
		#region 變數繼承
		private DevExpress.XtraEditors.ButtonEdit addressEdit;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		/// <summary>
		/// When false, the length editor stays disabled for every type, so the length remains at
		/// its current value.
		/// </summary>
		private bool _arrayflag = false;
		private bool _boflage = true;
		private bool _byflage = true;
		private bool _chflage = true;
		private bool _woflage = true;
		private bool _inflage = true;
		private bool _dwoflage = true;
		private bool _loflage = true;
		private bool _flflage = true;
		private bool _stringflage = true;
		private DevExpress.XtraEditors.CheckEdit checkBox_Global;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private Variable _variable;
		/// <summary>
		/// Parallel to _typecode: the label at index i belongs to the code at index i, e.g. index 2
		/// pairs "CHAR (+/-8bit)" with 130, so both arrays must be reordered together.
		/// </summary>
		private string[] _datatype = new string[]{"BOOL (1bit)","BYTE (+8bit)","CHAR (+/-8bit)","WORD (+16bit)","INT (+/-16bit)","DWORD (+32bit)","LONG (+/-32bit)","FLOAT (+/-32Bit IEEE Float)","STRING"};
		private int[] _typecode = new int[]{1,2,130,3,131,4,132,133,15};
		/// <summary>
		/// The current UI language is appended to this prefix to form the resource base name in
		/// RedrawAllContent.
		/// </summary>
		private const string resNameSpace = "Vallera.DalmeRio.Project.Manager.VariableManager.VariableDialog.Resource.";

		public string VarName
		{
			get{ return _varName;}
		}

		/// <summary>
		/// Must be set before the form is shown, since the setter also picks the editor mode that
		/// Load uses.
		/// </summary>
		public Guid CorrIndex
		{
			get{ return _corrindex;}
			set
			{
				_corrindex = value;
				if( value == Guid.Empty ) 
					_editorMode = EditorMode.New;
				else
					_editorMode = EditorMode.Edit;
			}
		}

		/// <summary>
		/// 用來新增與取得Variable。
		/// </summary>
		public Variable Variable
		{
			get
			{
				return _variable;
			}
		}

		//ArrayFlage
		[Description("是否起用陣列的資料型態。")]
		public bool ArrayFlage
		{
			get
			{
				return _arrayflag;
			}
			set
			{
				_arrayflag = value;
			}
		}

		//Bool
		[Description("是否起用Bool的資料型態。")]
		public bool BoolFlage
		{
			get{return _boflage;}
			set{_boflage = value;}
		}

		//BYte
		[Description("是否起用Byte的資料型態。")]
		public bool ByteFlage
		{
			get{return _byflage;}
			set{_byflage = value;}
		}

		//Char
		[Description("是否起用Char的資料型態。")]
		public bool CharFlage
		{
			get{return _chflage;}
			set{_chflage = value;}
		}

		//Word
		[Description("是否起用Word的資料型態。")]
		public bool WordFlage
		{
			get{return _woflage;}
			set{_woflage = value;}
		}

		//Int
		[Description("是否起用Int的資料型態。")]
		public bool IntFlage
		{
			get{return _inflage;}
			set{_inflage = value;}
		}

		//Dword
		[Description("是否起用Dword的資料型態。")]
		public bool DwordFlage
		{
			get{return _dwoflage;}
			set{_dwoflage = value;}
		}

		//Long
		[Description("是否起用Long的資料型態。")]
		public bool LongFlage
		{
			get{return _loflage;}
			set{_loflage = value;}
		}

		//Float
		[Description("是否起用Float的資料型態。")]
		public bool FloatFlage
		{
			get{return _flflage;}
			set{_flflage = value;}
		}

		//String
		[Description("是否起用String的資料型態。")]
		public bool StringFlage
		{
			get{return _stringflage;}
			set{_stringflage = value;}
		}
		#endregion
		public VariableEditorDialog(Project.IProject project)
		{
			InitializeComponent();
			_project = project;
			// Both managers are fetched by name and cast, so a manager of another type throws
			// InvalidCastException here.
			_vm = (VariableManager)project.GetManager("VariableManager");
			_cm = (ConnectManager)project.GetManager("ConnectManager");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			panelControl1 = new DevExpress.XtraEditors.PanelControl();
			labelControl8 = new DevExpress.XtraEditors.LabelControl();
			checkBox_Global = new DevExpress.XtraEditors.CheckEdit();
			comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			labelControl7 = new DevExpress.XtraEditors.LabelControl();
			addressEdit = new DevExpress.XtraEditors.ButtonEdit();
			CommentME = new DevExpress.XtraEditors.MemoEdit();
			LengthSE = new DevExpress.XtraEditors.SpinEdit();
			TypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			ConnectCB = new DevExpress.XtraEditors.ComboBoxEdit();
			NameTE = new DevExpress.XtraEditors.TextEdit();
			labelControl5 = new DevExpress.XtraEditors.LabelControl();
			labelControl4 = new DevExpress.XtraEditors.LabelControl();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			labelControl6 = new DevExpress.XtraEditors.LabelControl();
			panelControl2 = new DevExpress.XtraEditors.PanelControl();
			no_button = new DevExpress.XtraEditors.SimpleButton();
			yes_button = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_Global.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.addressEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CommentME.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LengthSE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TypeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ConnectCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NameTE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.Controls.Add(this.labelControl8);
			this.panelControl1.Controls.Add(this.checkBox_Global);
			this.panelControl1.Controls.Add(this.comboBoxEdit1);
			this.panelControl1.Controls.Add(this.labelControl7);
			this.panelControl1.Controls.Add(this.addressEdit);
			this.panelControl1.Controls.Add(this.CommentME);
			this.panelControl1.Controls.Add(this.LengthSE);
			this.panelControl1.Controls.Add(this.TypeCB);
			this.panelControl1.Controls.Add(this.ConnectCB);
			this.panelControl1.Controls.Add(this.NameTE);
			this.panelControl1.Controls.Add(this.labelControl5);
			this.panelControl1.Controls.Add(this.labelControl4);
			this.panelControl1.Controls.Add(this.labelControl3);
			this.panelControl1.Controls.Add(this.labelControl2);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Controls.Add(this.labelControl6);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(378, 428);
			this.panelControl1.TabIndex = 28;
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl8.Location = new System.Drawing.Point(8, 207);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(32, 14);
			this.labelControl8.TabIndex = 44;
			this.labelControl8.Text = "Global";
			this.labelControl8.Visible = false;
			// 
			// checkBox_Global
			// 
			this.checkBox_Global.Location = new System.Drawing.Point(102, 204);
			this.checkBox_Global.Name = "checkBox_Global";
			this.checkBox_Global.Properties.Caption = " Enable as global variable";
			this.checkBox_Global.Size = new System.Drawing.Size(264, 19);
			this.checkBox_Global.TabIndex = 43;
			this.checkBox_Global.Visible = false;
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.comboBoxEdit1.Location = new System.Drawing.Point(104, 168);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.AutoHeight = false;
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Size = new System.Drawing.Size(266, 24);
			this.comboBoxEdit1.TabIndex = 5;
			this.comboBoxEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressEdit_KeyDown);
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.labelControl7.Appearance.Options.UseFont = true;
			this.labelControl7.Appearance.Options.UseTextOptions = true;
			this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl7.Location = new System.Drawing.Point(8, 173);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(88, 13);
			this.labelControl7.TabIndex = 41;
			this.labelControl7.Text = "Update Cycle (ms)";
			// 
			// addressEdit
			// 
			this.addressEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.addressEdit.Location = new System.Drawing.Point(104, 104);
			this.addressEdit.Name = "addressEdit";
			this.addressEdit.Properties.AutoHeight = false;
			this.addressEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.addressEdit.Size = new System.Drawing.Size(266, 24);
			this.addressEdit.TabIndex = 3;
			this.addressEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.addressEdit_ButtonPressed);
			this.addressEdit.Enter += new System.EventHandler(this.addressEdit_Enter);
			this.addressEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressEdit_KeyDown);
			// 
			// CommentME
			// 
			this.CommentME.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.CommentME.EditValue = "";
			this.CommentME.Location = new System.Drawing.Point(104, 237);
			this.CommentME.Name = "CommentME";
			this.CommentME.Size = new System.Drawing.Size(266, 145);
			this.CommentME.TabIndex = 6;
			// 
			// LengthSE
			// 
			this.LengthSE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.LengthSE.EditValue = new decimal(new int[] {
																1,
																0,
																0,
																0});
			this.LengthSE.Location = new System.Drawing.Point(104, 136);
			this.LengthSE.Name = "LengthSE";
			this.LengthSE.Properties.Appearance.Options.UseTextOptions = true;
			this.LengthSE.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.LengthSE.Properties.AutoHeight = false;
			this.LengthSE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.LengthSE.Properties.Mask.EditMask = "d";
			this.LengthSE.Properties.MaxValue = new decimal(new int[] {
																		  4096,
																		  0,
																		  0,
																		  0});
			this.LengthSE.Properties.MinValue = new decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.LengthSE.Properties.ValidateOnEnterKey = true;
			this.LengthSE.Size = new System.Drawing.Size(266, 24);
			this.LengthSE.TabIndex = 4;
			this.LengthSE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressEdit_KeyDown);
			// 
			// TypeCB
			// 
			this.TypeCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.TypeCB.Location = new System.Drawing.Point(104, 72);
			this.TypeCB.Name = "TypeCB";
			this.TypeCB.Properties.AutoHeight = false;
			this.TypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.TypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.TypeCB.Size = new System.Drawing.Size(266, 24);
			this.TypeCB.TabIndex = 2;
			this.TypeCB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressEdit_KeyDown);
			this.TypeCB.SelectedValueChanged += new System.EventHandler(this.TypeCB_SelectedValueChanged);
			// 
			// ConnectCB
			// 
			this.ConnectCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.ConnectCB.Location = new System.Drawing.Point(104, 40);
			this.ConnectCB.Name = "ConnectCB";
			this.ConnectCB.Properties.AutoHeight = false;
			this.ConnectCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ConnectCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ConnectCB.Size = new System.Drawing.Size(266, 24);
			this.ConnectCB.TabIndex = 1;
			this.ConnectCB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressEdit_KeyDown);
			this.ConnectCB.SelectedValueChanged += new System.EventHandler(this.ConnectCB_SelectedValueChanged);
			// 
			// NameTE
			// 
			this.NameTE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.NameTE.Location = new System.Drawing.Point(104, 8);
			this.NameTE.Name = "NameTE";
			this.NameTE.Properties.AutoHeight = false;
			this.NameTE.Size = new System.Drawing.Size(266, 24);
			this.NameTE.TabIndex = 0;
			this.NameTE.EditValueChanged += new System.EventHandler(this.NameTE_EditValueChanged);
			this.NameTE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressEdit_KeyDown);
			this.NameTE.Leave += new System.EventHandler(this.NameTE_Leave);

			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(8, 141);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(39, 14);
			this.labelControl5.TabIndex = 32;
			this.labelControl5.Text = "Length";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(8, 109);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(43, 14);
			this.labelControl4.TabIndex = 31;
			this.labelControl4.Text = "Address";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(8, 77);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(28, 14);
			this.labelControl3.TabIndex = 30;
			this.labelControl3.Text = "Type";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(8, 45);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(46, 14);
			this.labelControl2.TabIndex = 29;
			this.labelControl2.Text = "Connect";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(8, 13);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(31, 14);
			this.labelControl1.TabIndex = 28;
			this.labelControl1.Text = "Name";
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl6.Location = new System.Drawing.Point(8, 239);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(53, 14);
			this.labelControl6.TabIndex = 33;
			this.labelControl6.Text = "Comment";
			// 
			// panelControl2
			// 
			this.panelControl2.Appearance.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelControl2.Appearance.Options.UseBackColor = true;
			this.panelControl2.Controls.Add(this.no_button);
			this.panelControl2.Controls.Add(this.yes_button);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl2.Location = new System.Drawing.Point(0, 388);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(378, 40);
			this.panelControl2.TabIndex = 29;
			// 
			// no_button
			// 
			this.no_button.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.no_button.Location = new System.Drawing.Point(296, 9);
			this.no_button.Name = "no_button";
			this.no_button.Size = new System.Drawing.Size(75, 23);
			this.no_button.TabIndex = 8;
			this.no_button.Text = "Cancel";
			this.no_button.Click += new System.EventHandler(this.no_button_Click);
			// 
			// yes_button
			// 
			this.yes_button.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.yes_button.Location = new System.Drawing.Point(216, 9);
			this.yes_button.Name = "yes_button";
			this.yes_button.Size = new System.Drawing.Size(76, 23);
			this.yes_button.TabIndex = 7;
			this.yes_button.Text = "OK";
			this.yes_button.Click += new System.EventHandler(this.yes_button_Click);
			// 
			// VariableEditorDialog
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(378, 428);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
			this.LookAndFeel.UseWindowsXPTheme = true;
			this.MinimumSize = new System.Drawing.Size(328, 344);
			this.Name = "VariableEditorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "NewVariableEditorDialog";
			this.Load += new System.EventHandler(this.NewVariableEditorDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkBox_Global.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.addressEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CommentME.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LengthSE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TypeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ConnectCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NameTE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 初始化資料型態
		/// </summary>
		private void InitialSupportType()
		{
			// Adds one item per enabled flag, so disabling every flag leaves the list empty and no
			// type can ever be selected.
			_typeFlags = new System.Collections.ArrayList();
			//Bool
			if(_boflage == true)
			{
				TypeListItem boitem = new TypeListItem();
				boitem.TypeValue = _typecode[0];				
				boitem.Name = _datatype[0];
				_typeFlags.Add(boitem);
			}
			//Byte
			if(_byflage == true)
			{
				TypeListItem bzitem = new TypeListItem();
				bzitem.TypeValue = _typecode[1];				
				bzitem.Name = _datatype[1];
				_typeFlags.Add(bzitem);
			}
			//Char
			if(_chflage == true)
			{
				TypeListItem chitem = new TypeListItem();
				chitem.TypeValue = _typecode[2];				
				chitem.Name = _datatype[2];
				_typeFlags.Add(chitem);
			}
			//Word
			if(_woflage == true)
			{
				TypeListItem woitem = new TypeListItem();
				woitem.TypeValue = _typecode[3];
				woitem.Name = _datatype[3];
				_typeFlags.Add(woitem);
			}
			//Int
			if(_inflage == true)
			{
				TypeListItem initem = new TypeListItem();
				initem.TypeValue = _typecode[4];
				initem.Name = _datatype[4];
				_typeFlags.Add(initem);
			}
			//Dword
			if(_dwoflage == true)
			{
				TypeListItem dwitem = new TypeListItem();
				dwitem.TypeValue = _typecode[5];
				dwitem.Name = _datatype[5];
				_typeFlags.Add(dwitem);
			}
			//Long
			if(_loflage == true)
			{
				TypeListItem loitem = new TypeListItem();
				loitem.TypeValue = _typecode[6];				
				loitem.Name = _datatype[6];
				_typeFlags.Add(loitem);
			}
			//Float
			if(_flflage == true)
			{
				TypeListItem flitem = new TypeListItem();
				flitem.TypeValue = _typecode[7];				
				flitem.Name = _datatype[7];
				_typeFlags.Add(flitem);
			}
			//String
			if(_stringflage == true)
			{
				TypeListItem stritem = new TypeListItem();
				stritem.TypeValue = _typecode[8];				
				stritem.Name = _datatype[8];
				_typeFlags.Add(stritem);
			}

			//是否起用_arrayflage
			if(_arrayflag == true)
				LengthSE.Enabled = true;
			else
				LengthSE.Enabled = false;

		}

		/// <summary>
		/// Rejects any text containing a double quote, e.g. Tank"1 returns false while Tank1
		/// returns true.
		/// </summary>
		private bool IsRightString(string source)
		{
			if(source.IndexOf('"' , 0) != -1 )
				return false;
			return true;
		}

		/// <summary>
		/// Walks the control tree recursively, keeping each control's own size but taking the
		/// family of the given font; e.g. an 8.25pt label given Arial 9pt becomes Arial 8.25pt.
		/// </summary>
		private void UpdateAllFont(System.Windows.Forms.Control.ControlCollection list , System.Drawing.Font font)
		{
			foreach(System.Windows.Forms.Control ctl in list)
			{
				if(ctl.Font.Equals(font))
				{
					ctl.Font = font;
				}
				else
				{
					ctl.Font = new System.Drawing.Font(font.Name , ctl.Font.Size);
				}

				if(ctl.Controls.Count > 0)
				{
					UpdateAllFont(ctl.Controls , font);
				}
			}
		}

		private void NewVariableEditorDialog_Load(object sender, System.EventArgs e)
		{
			// Must come first: selecting a connection below fires ConnectCB_SelectedValueChanged,
			// which iterates _typeFlags.
			InitialSupportType();
			//Connect
			Connection item = new Connection();
			// An empty ConnectID marks this internal entry; the handlers map it to the HMI
			// device's controller instead of a PLC_ID.
			item.ConnectID = Guid.Empty;
			item.Name = "Internal_HMI";
			ConnectCB.Properties.Items.Clear();
			ConnectCB.Properties.Items.Add(item);
			ConnectCB.Properties.Items.AddRange(_cm.Items);
			if(_editorMode == EditorMode.New)
			{
				NameTE.Text = _vm.GetValidName();
				// Index 1 is the first real connection; with none configured the internal entry at
				// index 0 is used.
				if(ConnectCB.Properties.Items.Count > 1)
					ConnectCB.SelectedIndex = 1;
				else
					ConnectCB.SelectedIndex = 0;
			}
			else
			{
				Variable v = _vm.GetVariable(_corrindex);
				// Selecting the connection refills TypeCB through the change event, so the type
				// search below runs over the filtered list; if no connection matches, TypeCB stays
				// empty.
				foreach(Connection con in ConnectCB.Properties.Items)
				{
					if(con.ConnectID.Equals(v.ConnectID))
					{
						ConnectCB.SelectedItem = con;
						break;
					}
				}
				// If the stored type is not in the filtered list, the first item chosen by the
				// connection event stays selected.
				foreach(TypeListItem type in TypeCB.Properties.Items)
				{
					if(type.TypeValue == v.Type)
					{
						TypeCB.SelectedItem = type;
						break;
					}
				}
				NameTE.Text = v.Name;
				addressEdit.Text = v.RegisterString;
				// The spin editor limits the length to 1 through 4096.
				LengthSE.Value = v.Length;
				CommentME.Text = v.Comment;
				checkBox_Global.Checked = v.IsGlobal;
			}

			//Load 循環列表集
			System.Collections.IDictionaryEnumerator enumerate = _vm.fGetAllCycleData().GetEnumerator();
			while(enumerate.MoveNext())
			{
				comboBoxEdit1.Properties.Items.Add(enumerate.Value);
			}

			if(_editorMode == EditorMode.New)
			{
				// New variables start on the cycle stored under Guid.Empty.
				CycleData data = _vm.GetCycleData(Guid.Empty);
				comboBoxEdit1.SelectedItem = data;
			}
			else
			{
				Variable v = _vm.GetVariable(_corrindex);
				CycleData data = _vm.GetCycleData(v.CycleID);
				comboBoxEdit1.SelectedItem = data;
				
				//設定每個Variable的Mqtt屬性
				_address.MqttTopic = v.MqttTopic;
				_address.MqttMode = v.MqttMode;
				_address.MqttPubCycle = v.MqttPubCycle;
				_address.MqttQoS = v.MqttQoS;
				_address.MqttPubRetain = v.MqttRetain;
				_address.MqttPubMode = v.MqttPubMode;
			}
			//重繪當前語系
			this.RedrawAllContent();
			
		}

		private void ConnectCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(ConnectCB.SelectedItem == null)
			{
				return;
			}

			//判斷是否支援資料型態，Internal_HMI為前端PC的資料支援型態
			int plc_id = _project.HmiDevice.ID;
			Connection item = (Connection)ConnectCB.SelectedItem;
			if(item.ConnectID != Guid.Empty)
			{
				plc_id = item.PLC_ID;
			}

			IController c = ControllerManager.Controller[plc_id];
	
			// Keeps only enabled types the controller supports, in _typeFlags order; e.g. enabled
			// BOOL, WORD, STRING with supported codes 3 and 15 gives WORD then STRING, and WORD is
			// selected.
			TypeCB.Properties.Items.Clear();
			foreach(TypeListItem i in _typeFlags)
			{
				foreach(int dtype in c.SupportDataType)
				{
					if(i.TypeValue == dtype)
					{
						TypeCB.Properties.Items.Add(i);
						break;
					}
				}
			}
			if(TypeCB.Properties.Items.Count > 0 )
			{
				TypeCB.SelectedIndex = 0;
			}
			else
			{
				TypeCB.SelectedIndex = -1;
			}
		}

		private void TypeCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			//判斷當是Bool型別時不允許長度修改
			TypeListItem item = (TypeListItem)TypeCB.SelectedItem;
			if(item == null)
				return;

			// Code 1 is BOOL in _typecode, so a BOOL is forced to length 1 and locked; other types
			// follow the array flag.
			if(item.TypeValue == 1)
			{
				LengthSE.Value = 1;
				LengthSE.Enabled = false;
			}
			else
				LengthSE.Enabled = _arrayflag;
		}

		private void yes_button_Click(object sender, System.EventArgs e)
		{

			//編輯時將索引傳給指令判斷
			Guid exIndex = Guid.Empty;
			// In edit mode the variable's own index is passed to NameExist so its current name
			// does not count as a duplicate.
			if(_editorMode == EditorMode.Edit)
			{
				exIndex = _corrindex;
			}
			//變數名稱為空
			if(addressEdit.Text == "" && CheckNameIsAddress())
			{
				addressEdit.Text = NameTE.Text;
			}

			if(NameTE.Text == "" )
			{
				XtraMessageBox.Show(this.FindForm(), _rm.GetString("ErrorMsg5") , _rm.GetString("ErrorMsg3") ,MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				NameTE.Focus();
				NameTE.SelectAll();
				return;
			}

			if(!IsRightString(NameTE.Text))
			{
				XtraMessageBox.Show(this.FindForm(), string.Format(_rm.GetString("ErrorMsg4") ,'\"'), _rm.GetString("ErrorMsg3") ,MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				NameTE.Focus();
				NameTE.SelectAll();
				return;
			}

			//判斷有效變數名稱
			if( _vm.NameExist(NameTE.Text , exIndex) )
			{
				XtraMessageBox.Show(this.FindForm(), string.Format(_rm.GetString("ErrorMsg2")), _rm.GetString("ErrorMsg3") ,MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				NameTE.Focus();
				NameTE.SelectAll();
				return;
			}

			//位址為空值
			if(this.addressEdit.Text == "" ) 
			{
				XtraMessageBox.Show(this.FindForm(), _rm.GetString("ErrorMsg0") , _rm.GetString("ErrorMsg3") ,MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				this.addressEdit.Focus();
				return;
			}

			if(ConnectCB.SelectedItem == null)
			{
				XtraMessageBox.Show(this.FindForm(), _rm.GetString("ErrorMsg7") , _rm.GetString("ErrorMsg3") ,MessageBoxButtons.OK ,MessageBoxIcon.Warning);
				this.ConnectCB.Focus();
				return;
			}

			int plc_id = _project.HmiDevice.ID;
			Connection item = (Connection)ConnectCB.SelectedItem;
			if(item.ConnectID != Guid.Empty)
			{
				plc_id = item.PLC_ID;
			}
			IController c = ControllerManager.Controller[plc_id];

			//判斷位址是否正確
			PlcAddress address = PlcAddress.Empty;
			// Short-circuits when no type is selected; otherwise the controller parses the text
			// with the chosen type code and length, filling address with data type, device,
			// address and subaddress.
			if(TypeCB.SelectedItem == null || !c.ConvertToPlcAddress(addressEdit.Text , ((TypeListItem)TypeCB.SelectedItem).TypeValue , Convert.ToInt32(LengthSE.Value) , ref address))
			{
				XtraMessageBox.Show(this.FindForm(), _rm.GetString("ErrorMsg1") , _rm.GetString("ErrorMsg6"));
				return;
			}

			// Nothing is written to the variable manager until every check above has passed.
			if(_editorMode == EditorMode.New)
			{
				_variable = new Variable();
				_variable.SetName(null , this.NameTE.Text);
				_variable.ConnectID = item.ConnectID;
				_variable.Type = address.DataType;
				_variable.Register = address.DeviceID;
				_variable.Address = address.Address;
				_variable.SubAddress = address.SubAddress;
				// Stores the controller's text form of the parsed address rather than the text
				// typed by the user.
				_variable.RegisterString = c.ConvertToString(address);
				_variable.Length = Convert.ToInt32(LengthSE.Value);
				_variable.Comment = CommentME.Text;
				_variable.CycleID = ((CycleData)comboBoxEdit1.SelectedItem).Id;

				// Topic and mode go through SetVariableMqttSettings with the manager, while the
				// remaining MQTT fields are copied straight from _address.
				_variable.SetVariableMqttSettings(_vm, _address.MqttTopic, _address.MqttMode);
				_variable.IsGlobal = checkBox_Global.Checked ;
				_variable.MqttQoS = _address.MqttQoS;
				_variable.MqttPubCycle = _address.MqttPubCycle;
				_variable.MqttRetain = _address.MqttPubRetain;
				_variable.MqttPubMode = _address.MqttPubMode;

				_vm.Add(_variable);
				// The mode stays New, but CorrIndex now returns the added variable's ID.
				_corrindex = _variable.ID;
				
			}
			else
			{
				//取得Variable
				_variable = _vm.GetVariable(_corrindex);

				_variable.SetName(null , this.NameTE.Text);
				_variable.ConnectID = item.ConnectID;
				_variable.Type = address.DataType;
				_variable.Register = address.DeviceID;
				_variable.Address = address.Address;
				_variable.SubAddress = address.SubAddress;
				_variable.RegisterString = c.ConvertToString(address);
				_variable.Length = Convert.ToInt32(LengthSE.Value);
				_variable.Comment = CommentME.Text;
				_variable.CycleID = ((CycleData)comboBoxEdit1.SelectedItem).Id;

				_variable.SetVariableMqttSettings(_vm, _address.MqttTopic, _address.MqttMode);
				_variable.IsGlobal = checkBox_Global.Checked ;
				_variable.MqttQoS = _address.MqttQoS;
				_variable.MqttPubCycle = _address.MqttPubCycle;
				_variable.MqttRetain = _address.MqttPubRetain;
				_variable.MqttPubMode = _address.MqttPubMode;

				_vm.Update(_variable);
			}

			// Set only on success, so after Cancel VarName keeps its earlier value.
			_varName = NameTE.Text;

			this.DialogResult = DialogResult.OK;
			this.Close();		
		}

		private void no_button_Click(object sender, System.EventArgs e)
		{
			// Leaves Variable, VarName and the variable manager untouched.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// 執行所有介面文字重新繪製。
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService p = (IPropertyService)ServiceManager.GetService("PropertyService");			
			// The resource base name is resNameSpace followed by the workbench's UI language,
			// looked up in this form's assembly.
			string fileName = resNameSpace + ServiceManager.WorkbenchService.UiLanguage;

			//註冊資源
			_rm = new ResourceManager(fileName , this.GetType().Assembly);
			// New mode shows the "Title" string and edit mode the "Title2" string.
			if(_editorMode == EditorMode.New)
			{			
				this.Text = _rm.GetString("Title");				
			}
			else
			{
				this.Text = _rm.GetString("Title2");
			}		
			this.labelControl1.Text = _rm.GetString("Name");
			this.labelControl2.Text = _rm.GetString("Connect");
			this.labelControl3.Text = _rm.GetString("Type");
			this.labelControl4.Text = _rm.GetString("Addr");
			this.labelControl5.Text = _rm.GetString("Length");
			this.labelControl6.Text = _rm.GetString("Comment");
			this.labelControl8.Text = _rm.GetString("IsGlobal");

			this.yes_button.Text = _rm.GetString("Yes");
			this.no_button.Text = _rm.GetString("No");
			this.labelControl7.Text = _rm.GetString("UpdateCycle");
			this.checkBox_Global.Text = _rm.GetString("CB_Global");
			// ＧＵＩ字型設定
			System.Drawing.Font font = new System.Drawing.Font((string)p.GetProperty("SystemFontName" , "Tahoma") , this.Font.Size);
			this.UpdateAllFont(this.Controls , font);
		}

		/// <summary>
		/// Holds the address last chosen in the controller dialog together with the MQTT settings
		/// that the OK handler copies onto the variable.
		/// </summary>
		private Vallera.DalmeRio.Device.PlcAddress _address = Vallera.DalmeRio.Device.PlcAddress.Empty;
		private void addressEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			//判斷內建裝置正確性
			PlcAddress address = PlcAddress.Empty;
			//取得緩衝
			int plc_id = _project.HmiDevice.ID;
			Connection item = ConnectCB.SelectedItem as Connection;
			if(item == null || TypeCB.SelectedItem == null)
				return;
			int Dtype = ((TypeListItem)TypeCB.SelectedItem).TypeValue;
			if(item.ConnectID != Guid.Empty)
			{
				plc_id = item.PLC_ID;
			}

			IController c = ControllerManager.Controller[plc_id];
			address = _address;
			// Parses the current text with length 1 into a copy of _address so the dialog opens on
			// it; the parse result is not checked.
			c.ConvertToPlcAddress(this.addressEdit.Text, Dtype, 1, ref address);
			
			DialogResult res = c.ShowDialog(this.FindForm(), Dtype, ref address);
			// Only when the controller dialog returns OK are _address and the text replaced with
			// its result.
			if(res == DialogResult.OK)
			{
				_address = address;
				this.addressEdit.Text = c.ConvertToString(address);
				this.addressEdit.Focus();
			}

		}


		private void addressEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return in any editor wired to this handler clicks OK, running the full validation.
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				this.yes_button.PerformClick();
			}
		}

		private void NameTE_EditValueChanged(object sender, System.EventArgs e)
		{
		}

		private void addressEdit_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Returns true when the name text parses as an address for the selected connection's
		/// controller and type at length 1; with no type selected it returns false.
		/// </summary>
		private bool CheckNameIsAddress()					//檢查變數名稱是否為相對應的定址方式
		{
			if(TypeCB.SelectedItem == null)
			{
				return false;
			}
			//判斷內建裝置正確性
			PlcAddress address = PlcAddress.Empty;
			//取得緩衝
			int plc_id = _project.HmiDevice.ID;
			Connection item = (Connection)ConnectCB.SelectedItem;
			int Dtype = ((TypeListItem)TypeCB.SelectedItem).TypeValue;
			if(item.ConnectID != Guid.Empty)
			{
				plc_id = item.PLC_ID;
			}

			IController _tmp_ctl = ControllerManager.Controller[plc_id];
			
			if(_tmp_ctl.ConvertToPlcAddress(this.NameTE.Text, Dtype, 1, ref address))
				return true;
			else
				return false;
		}

		private void NameTE_Leave(object sender, System.EventArgs e)
		{
		}

	}
}
