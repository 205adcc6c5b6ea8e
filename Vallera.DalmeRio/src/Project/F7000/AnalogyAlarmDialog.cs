/*
 * Edits one analog alarm definition in a fixed tool-window form. The AnalogyAlarmDefine setter
 * chooses New or Edit mode from a null or non-null value, then calls RedrawAllContent and
 * SetElementOriginData. RedrawAllContent loads the localized texts into _rm, and
 * SetElementOriginData fills the controls from the definition or from defaults. The alarm-group
 * checklist is packed to and from a uint in which bit i stands for group i, and bit 0 is always
 * set on save. OK writes every control back into the definition, creating one if none was given.
 * Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System.Resources;

namespace Vallera.DalmeRio.Project.F7000
{
	public class AnalogyAlarmDialog : DevExpress.XtraEditors.XtraForm,IRedrawAllContent
	{
		#region window grob

		/// <summary>
		/// Prefix of the resource base name; RedrawAllContent appends the UI language to it.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Project.GuiEditor.AlarmView.Resource.";
		/// <summary>
		/// Number of group checkboxes. With bit 0 reserved, 31 group bits plus bit 0 make exactly
		/// 32 bits, which fits FilterConstant's uint.
		/// </summary>
		private const int FilterCount = 31;

		private Vallera.DalmeRio.VarComboBox TagVarCB;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private SimpleButton no_button;
		private SimpleButton yes_button;
		private SpinEdit PageNUD;
		private ComboBoxEdit RecordCB;
		private TextEdit CaptionTB;
		private MemoEdit ExplainTB;
		private ComboBoxEdit GradeCB;
		private DevExpress.XtraEditors.LabelControl TagLB;
		private DevExpress.XtraEditors.LabelControl ReckonLB;
		private DevExpress.XtraEditors.LabelControl PageLB;
		private DevExpress.XtraEditors.LabelControl GradeLB;
		private DevExpress.XtraEditors.LabelControl RecordLB;
		private DevExpress.XtraEditors.LabelControl CaptionLB;
		private DevExpress.XtraEditors.LabelControl ExplainLB;
		private DevExpress.XtraEditors.ComboBoxEdit ReckonCB;
		private Vallera.DalmeRio.VarComboBox CompareValueVarCB;
		private DevExpress.XtraEditors.ComboBoxEdit CompareStyleCB;
		private DevExpress.XtraEditors.LabelControl CompareLB;
		private DevExpress.XtraEditors.SpinEdit CompareValueNUD;

        private VarComboBox NotifyVarCB;
        private ComboBoxEdit NotifyCB;
        private LabelControl NotifyLB;
        private GroupControl groupControl1;
        private SimpleButton DeleteAllBT;
        private SimpleButton SelectAllBT;
        private CheckedListBoxControl checkedListBoxControl1;

		private System.ComponentModel.Container components = null;

		#endregion window grob

		/// <summary>
		/// Definition being edited. It stays null in New mode until OK creates one.
		/// </summary>
		private AnalogyAlarmDefine _define = null;
		private EditorMode  _mode;
        /// <summary>
        /// Created by RedrawAllContent and read by SetFilterCroupElement for the group names, so
        /// RedrawAllContent must run first.
        /// </summary>
        private System.Resources.ResourceManager _rm;
        /// <summary>
        /// Kept for LangIndex, which selects the Caption and Explain entries for the current
        /// language.
        /// </summary>
        private IProject _project;


		/// <summary>
		/// Hands the project to the three variable pickers before any definition is loaded.
		/// </summary>
		public AnalogyAlarmDialog(IProject project)
		{
			InitializeComponent();
			TagVarCB.Project=project;
            CompareValueVarCB.Project = project;
            NotifyVarCB.Project = project;
            this._project = project;
		}

		/// <summary>
		/// Clean up any resources being used.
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TagLB = new DevExpress.XtraEditors.LabelControl();
			this.ReckonLB = new DevExpress.XtraEditors.LabelControl();
			this.PageLB = new DevExpress.XtraEditors.LabelControl();
			this.GradeLB = new DevExpress.XtraEditors.LabelControl();
			this.RecordLB = new DevExpress.XtraEditors.LabelControl();
			this.CaptionLB = new DevExpress.XtraEditors.LabelControl();
			this.TagVarCB = new Vallera.DalmeRio.VarComboBox();
			this.ReckonCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ExplainLB = new DevExpress.XtraEditors.LabelControl();
			this.PageNUD = new DevExpress.XtraEditors.SpinEdit();
			this.GradeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.RecordCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.CaptionTB = new DevExpress.XtraEditors.TextEdit();
			this.ExplainTB = new DevExpress.XtraEditors.MemoEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.DeleteAllBT = new DevExpress.XtraEditors.SimpleButton();
            this.SelectAllBT = new DevExpress.XtraEditors.SimpleButton();
            this.checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.NotifyCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.NotifyLB = new DevExpress.XtraEditors.LabelControl();
			this.NotifyVarCB = new Vallera.DalmeRio.VarComboBox();
			this.CompareLB = new DevExpress.XtraEditors.LabelControl();
			this.CompareStyleCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.CompareValueVarCB = new Vallera.DalmeRio.VarComboBox();
			this.CompareValueNUD = new DevExpress.XtraEditors.SpinEdit();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.no_button = new DevExpress.XtraEditors.SimpleButton();
			this.yes_button = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.ReckonCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PageNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GradeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RecordCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CaptionTB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExplainTB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NotifyCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CompareStyleCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CompareValueNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// TagLB
			// 
			this.TagLB.Appearance.Options.UseTextOptions = true;
			this.TagLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.TagLB.Location = new System.Drawing.Point(13, 15);
			this.TagLB.Name = "TagLB";
			this.TagLB.Size = new System.Drawing.Size(74, 22);
			this.TagLB.TabIndex = 0;
			this.TagLB.Text = "Tag";
			// 
			// ReckonLB
			// 
			this.ReckonLB.Appearance.Options.UseTextOptions = true;
			this.ReckonLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ReckonLB.Location = new System.Drawing.Point(13, 45);
			this.ReckonLB.Name = "ReckonLB";
			this.ReckonLB.Size = new System.Drawing.Size(74, 22);
			this.ReckonLB.TabIndex = 1;
			this.ReckonLB.Text = "Reckon";
			// 
			// PageLB
			// 
			this.PageLB.Appearance.Options.UseTextOptions = true;
			this.PageLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.PageLB.Location = new System.Drawing.Point(13, 105);
			this.PageLB.Name = "PageLB";
			this.PageLB.Size = new System.Drawing.Size(74, 22);
			this.PageLB.TabIndex = 4;
			this.PageLB.Text = "Alarm Page";
			// 
			// GradeLB
			// 
			this.GradeLB.Appearance.Options.UseTextOptions = true;
			this.GradeLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.GradeLB.Location = new System.Drawing.Point(13, 134);
			this.GradeLB.Name = "GradeLB";
			this.GradeLB.Size = new System.Drawing.Size(74, 23);
			this.GradeLB.TabIndex = 5;
			this.GradeLB.Text = "等級";
			// 
			// RecordLB
			// 
			this.RecordLB.Appearance.Options.UseTextOptions = true;
			this.RecordLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.RecordLB.Location = new System.Drawing.Point(13, 164);
			this.RecordLB.Name = "RecordLB";
			this.RecordLB.Size = new System.Drawing.Size(74, 23);
			this.RecordLB.TabIndex = 6;
			this.RecordLB.Text = "Record";
			// 
			// CaptionLB
			// 
			this.CaptionLB.Appearance.Options.UseTextOptions = true;
			this.CaptionLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.CaptionLB.Location = new System.Drawing.Point(13, 224);
			this.CaptionLB.Name = "CaptionLB";
			this.CaptionLB.Size = new System.Drawing.Size(74, 22);
			this.CaptionLB.TabIndex = 7;
			this.CaptionLB.Text = "Alarm Caption";
			// 
			// TagVarCB
			// 
			this.TagVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.TagVarCB.fArray = false;
			this.TagVarCB.fBool = false;
			this.TagVarCB.fByte = true;
			this.TagVarCB.fChar = true;
			this.TagVarCB.fDWord = true;
			this.TagVarCB.fFloat = true;
			this.TagVarCB.fInt = true;
			this.TagVarCB.fLong = true;
			this.TagVarCB.fString = false;
			this.TagVarCB.fWord = true;
			this.TagVarCB.Location = new System.Drawing.Point(93, 15);
			this.TagVarCB.Name = "TagVarCB";
			this.TagVarCB.Project = null;
			this.TagVarCB.Size = new System.Drawing.Size(195, 20);
			this.TagVarCB.TabIndex = 8;
			// 
			// ReckonCB
			// 
			this.ReckonCB.Location = new System.Drawing.Point(93, 45);
			this.ReckonCB.Name = "ReckonCB";
			this.ReckonCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ReckonCB.Properties.Items.AddRange(new object[] {
																	 "=",
																	 ">",
																	 ">=",
																	 "<",
																	 "<="});
			this.ReckonCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ReckonCB.Size = new System.Drawing.Size(194, 20);
			this.ReckonCB.TabIndex = 9;
			// 
			// ExplainLB
			// 
			this.ExplainLB.Appearance.Options.UseTextOptions = true;
			this.ExplainLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ExplainLB.Location = new System.Drawing.Point(13, 254);
			this.ExplainLB.Name = "ExplainLB";
			this.ExplainLB.Size = new System.Drawing.Size(74, 22);
			this.ExplainLB.TabIndex = 10;
			this.ExplainLB.Text = "Alarm Explain";
			// 
			// PageNUD
			// 
			this.PageNUD.EditValue = new decimal(new int[] {
															   0,
															   0,
															   0,
															   0});
			this.PageNUD.Location = new System.Drawing.Point(93, 105);
			this.PageNUD.Name = "PageNUD";
			this.PageNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.PageNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.PageNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.PageNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.PageNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.PageNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.PageNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton()});
			this.PageNUD.Properties.MaxValue = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 0});
			this.PageNUD.Size = new System.Drawing.Size(194, 20);
			this.PageNUD.TabIndex = 14;
			// 
			// GradeCB
			// 
			this.GradeCB.Location = new System.Drawing.Point(93, 134);
			this.GradeCB.Name = "GradeCB";
			this.GradeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.GradeCB.Properties.Items.AddRange(new object[] {
																	"訊息",
																	"警告",
																	"錯誤"});
			this.GradeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.GradeCB.Size = new System.Drawing.Size(194, 20);
			this.GradeCB.TabIndex = 15;
			// 
			// RecordCB
			// 
			this.RecordCB.Location = new System.Drawing.Point(93, 164);
			this.RecordCB.Name = "RecordCB";
			this.RecordCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.RecordCB.Properties.Items.AddRange(new object[] {
																	 "不保存",
																	 "保存"});
			this.RecordCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.RecordCB.Size = new System.Drawing.Size(194, 20);
			this.RecordCB.TabIndex = 16;
			// 
			// CaptionTB
			// 
			this.CaptionTB.Location = new System.Drawing.Point(93, 224);
			this.CaptionTB.Name = "CaptionTB";
			this.CaptionTB.Size = new System.Drawing.Size(194, 20);
			this.CaptionTB.TabIndex = 17;
			// 
			// ExplainTB
			// 
			this.ExplainTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.ExplainTB.Location = new System.Drawing.Point(93, 254);
			this.ExplainTB.Name = "ExplainTB";
			this.ExplainTB.Size = new System.Drawing.Size(194, 134);
			this.ExplainTB.TabIndex = 18;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.groupControl1);
			this.panelControl1.Controls.Add(this.NotifyCB);
			this.panelControl1.Controls.Add(this.NotifyLB);
			this.panelControl1.Controls.Add(this.NotifyVarCB);
			this.panelControl1.Controls.Add(this.TagLB);
			this.panelControl1.Controls.Add(this.ReckonLB);
			this.panelControl1.Controls.Add(this.CompareLB);
			this.panelControl1.Controls.Add(this.PageLB);
			this.panelControl1.Controls.Add(this.GradeLB);
			this.panelControl1.Controls.Add(this.RecordLB);
			this.panelControl1.Controls.Add(this.CaptionLB);
			this.panelControl1.Controls.Add(this.ExplainLB);
			this.panelControl1.Controls.Add(this.TagVarCB);
			this.panelControl1.Controls.Add(this.ReckonCB);
			this.panelControl1.Controls.Add(this.CompareStyleCB);
			this.panelControl1.Controls.Add(this.PageNUD);
			this.panelControl1.Controls.Add(this.GradeCB);
			this.panelControl1.Controls.Add(this.RecordCB);
			this.panelControl1.Controls.Add(this.CaptionTB);
			this.panelControl1.Controls.Add(this.ExplainTB);
			this.panelControl1.Controls.Add(this.CompareValueVarCB);
			this.panelControl1.Controls.Add(this.CompareValueNUD);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(434, 428);
			this.panelControl1.TabIndex = 19;
			this.panelControl1.Text = "panelControl1";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.DeleteAllBT);
			this.groupControl1.Controls.Add(this.SelectAllBT);
			this.groupControl1.Controls.Add(this.checkedListBoxControl1);
			this.groupControl1.Location = new System.Drawing.Point(293, 15);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(134, 373);
			this.groupControl1.TabIndex = 28;
			this.groupControl1.Text = "警報群組";
			// 
			// DeleteAllBT
			// 
			this.DeleteAllBT.Location = new System.Drawing.Point(67, 343);
			this.DeleteAllBT.Name = "DeleteAllBT";
			this.DeleteAllBT.Size = new System.Drawing.Size(53, 22);
			this.DeleteAllBT.TabIndex = 28;
			this.DeleteAllBT.Text = "Disable All";
			this.DeleteAllBT.Click += new System.EventHandler(this.DeleteAllBT_Click);
			// 
			// SelectAllBT
			// 
			this.SelectAllBT.Location = new System.Drawing.Point(13, 343);
			this.SelectAllBT.Name = "SelectAllBT";
			this.SelectAllBT.Size = new System.Drawing.Size(54, 22);
			this.SelectAllBT.TabIndex = 27;
			this.SelectAllBT.Text = "Select All";
			this.SelectAllBT.Click += new System.EventHandler(this.SelectAllBT_Click);
			// 
			// checkedListBoxControl1
			// 
			this.checkedListBoxControl1.CheckOnClick = true;
			this.checkedListBoxControl1.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
																													new DevExpress.XtraEditors.Controls.CheckedListBoxItem("群組1")});
			this.checkedListBoxControl1.Location = new System.Drawing.Point(13, 30);
			this.checkedListBoxControl1.Name = "checkedListBoxControl1";
			this.checkedListBoxControl1.Size = new System.Drawing.Size(107, 306);
			this.checkedListBoxControl1.TabIndex = 26;
			// 
			// NotifyCB
			// 
			this.NotifyCB.Location = new System.Drawing.Point(93, 194);
			this.NotifyCB.Name = "NotifyCB";
			this.NotifyCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.NotifyCB.Properties.Items.AddRange(new object[] {
																	 "不啟用",
																	 "啟用"});
			this.NotifyCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.NotifyCB.Size = new System.Drawing.Size(75, 20);
			this.NotifyCB.TabIndex = 22;
            this.NotifyCB.SelectedValueChanged += new System.EventHandler(this.NotifyCB_SelectedValueChanged);
			// 
			// NotifyLB
			// 
			this.NotifyLB.Appearance.Options.UseTextOptions = true;
			this.NotifyLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.NotifyLB.Location = new System.Drawing.Point(13, 194);
			this.NotifyLB.Name = "NotifyLB";
			this.NotifyLB.Size = new System.Drawing.Size(74, 23);
			this.NotifyLB.TabIndex = 21;
			this.NotifyLB.Text = "Detonate Notify";
			// 
			// NotifyVarCB
			// 
			this.NotifyVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.NotifyVarCB.Enabled = false;
			this.NotifyVarCB.fArray = false;
			this.NotifyVarCB.fBool = true;
			this.NotifyVarCB.fByte = false;
			this.NotifyVarCB.fChar = false;
			this.NotifyVarCB.fDWord = false;
			this.NotifyVarCB.fFloat = false;
			this.NotifyVarCB.fInt = false;
			this.NotifyVarCB.fLong = false;
			this.NotifyVarCB.ForeColor = System.Drawing.Color.Black;
			this.NotifyVarCB.fString = false;
			this.NotifyVarCB.fWord = false;
			this.NotifyVarCB.Location = new System.Drawing.Point(173, 194);
			this.NotifyVarCB.Name = "NotifyVarCB";
			this.NotifyVarCB.Project = null;
			this.NotifyVarCB.Size = new System.Drawing.Size(114, 20);
			this.NotifyVarCB.TabIndex = 20;
			// 
			// CompareLB
			// 
			this.CompareLB.Appearance.Options.UseTextOptions = true;
			this.CompareLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.CompareLB.Location = new System.Drawing.Point(13, 75);
			this.CompareLB.Name = "CompareLB";
			this.CompareLB.Size = new System.Drawing.Size(74, 22);
			this.CompareLB.TabIndex = 2;
			this.CompareLB.Text = "Compare Value";
			// 
			// CompareStyleCB
			// 
			this.CompareStyleCB.Location = new System.Drawing.Point(93, 75);
			this.CompareStyleCB.Name = "CompareStyleCB";
			this.CompareStyleCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.CompareStyleCB.Properties.Items.AddRange(new object[] {
																		   "常數",
																		   "變量"});
			this.CompareStyleCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.CompareStyleCB.Size = new System.Drawing.Size(75, 20);
			this.CompareStyleCB.TabIndex = 11;
			this.CompareStyleCB.SelectedIndexChanged += new System.EventHandler(this.CompareStyleCB_SelectedIndexChanged);
			// 
			// CompareValueVarCB
			// 
			this.CompareValueVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.CompareValueVarCB.fArray = false;
			this.CompareValueVarCB.fBool = true;
			this.CompareValueVarCB.fByte = true;
			this.CompareValueVarCB.fChar = true;
			this.CompareValueVarCB.fDWord = true;
			this.CompareValueVarCB.fFloat = true;
			this.CompareValueVarCB.fInt = true;
			this.CompareValueVarCB.fLong = true;
			this.CompareValueVarCB.ForeColor = System.Drawing.Color.Black;
			this.CompareValueVarCB.fString = false;
			this.CompareValueVarCB.fWord = true;
			this.CompareValueVarCB.Location = new System.Drawing.Point(173, 75);
			this.CompareValueVarCB.Name = "CompareValueVarCB";
			this.CompareValueVarCB.Project = null;
			this.CompareValueVarCB.Size = new System.Drawing.Size(114, 19);
			this.CompareValueVarCB.TabIndex = 12;
			this.CompareValueVarCB.Visible = false;
			// 
			// CompareValueNUD
			// 
			this.CompareValueNUD.EditValue = new decimal(new int[] {
																	   0,
																	   0,
																	   0,
																	   0});
			this.CompareValueNUD.Location = new System.Drawing.Point(173, 75);
			this.CompareValueNUD.Name = "CompareValueNUD";
			this.CompareValueNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.CompareValueNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.CompareValueNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.CompareValueNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.CompareValueNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.CompareValueNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.CompareValueNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.CompareValueNUD.Size = new System.Drawing.Size(114, 20);
			this.CompareValueNUD.TabIndex = 13;
			// 
			// panelControl2
			// 
			this.panelControl2.Appearance.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelControl2.Appearance.Options.UseBackColor = true;
			this.panelControl2.Controls.Add(this.no_button);
			this.panelControl2.Controls.Add(this.yes_button);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl2.Location = new System.Drawing.Point(0, 399);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(434, 29);
			this.panelControl2.TabIndex = 30;
			this.panelControl2.Text = "panelControl2";
			// 
			// no_button
			// 
			this.no_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.no_button.Location = new System.Drawing.Point(361, 5);
			this.no_button.Name = "no_button";
			this.no_button.Size = new System.Drawing.Size(62, 21);
			this.no_button.TabIndex = 7;
			this.no_button.Text = "Cancel";
			this.no_button.Click += new System.EventHandler(this.no_button_Click);
			// 
			// yes_button
			// 
			this.yes_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.yes_button.Location = new System.Drawing.Point(294, 5);
			this.yes_button.Name = "yes_button";
			this.yes_button.Size = new System.Drawing.Size(62, 21);
			this.yes_button.TabIndex = 6;
			this.yes_button.Text = "OK";
			this.yes_button.Click += new System.EventHandler(this.yes_button_Click);
			// 
			// AnalogyAlarmDialog
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(434, 428);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AnalogyAlarmDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "AnalogyAlarmDialog";
			((System.ComponentModel.ISupportInitialize)(this.ReckonCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PageNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GradeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RecordCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CaptionTB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ExplainTB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkedListBoxControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NotifyCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CompareStyleCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CompareValueNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public AnalogyAlarmDefine AnalogyAlarmDefine
		{
			get
			{
				return _define;
			}
			// Assigning this property is how the dialog gets loaded. The texts are redrawn before
			// the controls are filled because filling the group list needs _rm.
			set
			{
				this._define=value;
				if(value==null)
				{
					_mode=EditorMode.New;
				}
				else
				{
					_mode=EditorMode.Edit;
				}
				this.RedrawAllContent();
				this.SetElementOriginData(_define);
			}
		}

		/// <summary>
		/// A null source gives New-mode defaults. Otherwise each control is set from the matching
		/// field, with combo indexes taken directly from the stored ints.
		/// </summary>
		private void SetElementOriginData(AnalogyAlarmDefine source)
		{
			if(source==null)
			{
				TagVarCB.ChoiceVarId=Guid.Empty;
				ReckonCB.SelectedIndex=0;
				CompareStyleCB.SelectedIndex=0;
				CompareValueNUD.Value=0;
				CompareValueVarCB.ChoiceVarId=Guid.Empty;
				PageNUD.Value=0;
				GradeCB.SelectedIndex=0;
				// New alarms default to the second record option, index 1, which saves back as
				// IsRecord = true.
				RecordCB.SelectedIndex=1;
				CaptionTB.Text=null;
				ExplainTB.Text=null;
				NotifyCB.SelectedIndex=0;
				NotifyVarCB.ChoiceVarId=Guid.Empty;
                // A value of 1 has only the reserved bit 0 set, so every group starts unchecked.
                this.SetFilterCroupElement(Convert.ToUInt32(1));
			}
			else
			{
				TagVarCB.ChoiceVarId=source.Tag;
				ReckonCB.SelectedIndex=source.Reckon;
				CompareStyleCB.SelectedIndex=source.Compare.Format;
				CompareValueNUD.Value=source.Compare.Constant;
				CompareValueVarCB.ChoiceVarId=source.Compare.Variable;
				PageNUD.Value=source.Page;
				GradeCB.SelectedIndex=source.Grade;
				RecordCB.SelectedIndex=Convert.ToInt32(source.IsRecord);
				// Only the current language's caption and explanation are shown; other languages
				// are kept in the arrays.
				CaptionTB.Text=source.Caption[this._project.LangIndex];
				ExplainTB.Text=source.Explain[this._project.LangIndex];
				NotifyCB.SelectedIndex=Convert.ToInt32(source.UseDetonateNotify);
				NotifyVarCB.ChoiceVarId=source.DetonateNotifyTag;
                this.SetFilterCroupElement(source.FilterConstant);
			}
		}

        /// <summary>
        /// Rebuilds the 31 group items from a bitmask. Item i is checked when bit i of Value is 1,
        /// and bit 0 is skipped.
        /// </summary>
        private void SetFilterCroupElement(uint Value)
        {
            this.checkedListBoxControl1.Items.Clear();

            // The binary string is most-significant first, so bit 0 is the last character.
            // Example: Value 5 gives "101".
            string bits = Convert.ToString(Value, 2);
            string name = this._rm.GetString("Group");
            // Starting at Length-2 skips bit 0. For "101", addvalue starts at 1: item 1 reads '0'
            // and is unchecked, item 2 reads '1' and is checked.
            int addvalue = bits.Length-2;
            for (int i=1; i<=AnalogyAlarmDialog.FilterCount;i++)
            {
                if (addvalue >= 0)
                {
                    if (bits[addvalue] == '0')
                    {
                        this.checkedListBoxControl1.Items.Add(name + i.ToString(), false);
                    }
                    else
                    {
                        this.checkedListBoxControl1.Items.Add(name + i.ToString(), true);
                    }
                    --addvalue;
                }
                else
                {
                    // Groups above the highest set bit have no digit in the string, so they stay
                    // unchecked. With Value 1 or 0 that applies to every item.
                    this.checkedListBoxControl1.Items.Add(name + i.ToString(), false);
                }
            }
        }

		/// <summary>
		/// Index 0 shows the numeric constant and any other index shows the variable picker. Both
		/// controls sit at the same location, so only one is visible.
		/// </summary>
		private void CompareStyleCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(CompareStyleCB.SelectedIndex==0)
			{
				CompareValueNUD.Visible=true;
				CompareValueVarCB.Visible=false;
			}
			else
			{
				CompareValueNUD.Visible=false;
				CompareValueVarCB.Visible=true;
			}
		}

        /// <summary>
        /// Inverse of SetFilterCroupElement. Items are read from last to first to build the string
        /// most-significant first, and a trailing "1" supplies bit 0. Example: with only group 2 of
        /// 31 checked, the string is 29 zeros then "101", which gives 5.
        /// </summary>
        private uint ChangeGroupToUint()
        {
            string Cstring = null;

            for (int i = this.checkedListBoxControl1.ItemCount - 1; i >= 0; --i)
            {
                if (this.checkedListBoxControl1.GetItemChecked(i))
                {
                    Cstring += "1";
                }
                else
                {
                    Cstring += "0";
                }
            }
            Cstring += "1";
            return Convert.ToUInt32(Cstring, 2);
        }

		/// <summary>
		/// Replaces each item's text with the resource named SetText plus its index, for example
		/// GradeItem0 to GradeItem2. The item count and order do not change, so the stored indexes
		/// still map to the same entries.
		/// </summary>
		private void SetComboBoxValue(ResourceManager manager,ComboBoxEdit ComboBox,string SetText)
		{
			for(int i=0;i<ComboBox.Properties.Items.Count;i++)
			{
				string findstr=SetText+i.ToString();
				ComboBox.Properties.Items[i]=manager.GetString(findstr);
			}
		}


        /// <summary>
        /// Index 0 disables the notify variable picker; any other index enables it.
        /// </summary>
        private void NotifyCB_SelectedValueChanged(object sender, EventArgs e)
        {
            NotifyVarCB.Enabled = Convert.ToBoolean(NotifyCB.SelectedIndex);
        }

        /// <summary>
        /// Loops over FilterCount items rather than ItemCount, which assumes the list was rebuilt
        /// to 31 items.
        /// </summary>
        private void SelectAllBT_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < FilterCount; ++i)
            {
                this.checkedListBoxControl1.SetItemChecked(i, true);
            }
        }

        private void DeleteAllBT_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < FilterCount; ++i)
            {
                this.checkedListBoxControl1.SetItemChecked(i, false);
            }
        }


		private void yes_button_Click(object sender, System.EventArgs e)
		{
			// In New mode the definition is created only here, so a cancelled dialog leaves
			// AnalogyAlarmDefine null.
			if(_define==null)
			{
				_define=new AnalogyAlarmDefine();
			}
			
			_define.Tag=TagVarCB.ChoiceVarId;
			_define.Reckon=ReckonCB.SelectedIndex;
			_define.Page=Convert.ToInt32(PageNUD.Value);
			_define.Grade=GradeCB.SelectedIndex;
			_define.IsRecord=Convert.ToBoolean(RecordCB.SelectedIndex);
			_define.UseDetonateNotify=Convert.ToBoolean(NotifyCB.SelectedIndex);
			_define.DetonateNotifyTag=NotifyVarCB.ChoiceVarId;
            // Always has bit 0 set, whatever is checked.
            _define.FilterConstant = this.ChangeGroupToUint();
            
			// Writes only the entry at the current LangIndex; other languages are left as they
			// were.
			this._define.Caption[this._project.LangIndex]=CaptionTB.Text;
			this._define.Explain[this._project.LangIndex]=ExplainTB.Text;

			// The constant and the variable are both stored whatever Format is chosen. Format
			// tells which one applies.
			CompareStructure structure=new CompareStructure();
			structure.Format=CompareStyleCB.SelectedIndex;
			structure.Constant=CompareValueNUD.Value;
			structure.Variable=CompareValueVarCB.ChoiceVarId;
			_define.Compare=structure;

			this.DialogResult=DialogResult.OK;
			this.Close();
		}


		private void no_button_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		#region IRedrawAllContent
		/// <summary>
		/// Rebuilds the ResourceManager from the current UI language on every call, then relabels
		/// the controls and combo items. The title depends on _mode, so _mode must be set before
		/// this runs.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService propertyservice=(IPropertyService)ServiceManager.GetService("PropertyService");

			string language=ServiceManager.WorkbenchService.UiLanguage;
			string name=ResourceSpace + language;
			_rm=new System.Resources.ResourceManager(name,this.GetType().Assembly);

			// AnalogyTitle0 is used for a new alarm and AnalogyTitle1 for an edited one.
			if(_mode==EditorMode.New)
			{
				this.Text=_rm.GetString("AnalogyTitle0");
			}
			else
			{
				this.Text=_rm.GetString("AnalogyTitle1");
			}
			
			this.TagLB.Text=_rm.GetString("CompareItem1");
			this.ReckonLB.Text=_rm.GetString("AColumnItem2");
			this.CompareLB.Text=_rm.GetString("AColumnItem3");
			this.PageLB.Text=_rm.GetString("ProLabel2");
			this.GradeLB.Text=_rm.GetString("ProLabel1");
			this.RecordLB.Text=_rm.GetString("ProLabel0");
			this.CaptionLB.Text=_rm.GetString("AColumnItem4");
			this.ExplainLB.Text=_rm.GetString("ProLabel3");
			this.yes_button.Text=_rm.GetString("OKButton");
			this.no_button.Text=_rm.GetString("CancelButton");
			this.NotifyLB.Text=_rm.GetString("Notify");
            this.groupControl1.Text = _rm.GetString("AlarmGroup");
            this.SelectAllBT.Text = _rm.GetString("SelectAll");
            this.DeleteAllBT.Text = _rm.GetString("DisableAll");

			SetComboBoxValue(_rm,CompareStyleCB,"CompareItem");
			SetComboBoxValue(_rm,GradeCB,"GradeItem");
			SetComboBoxValue(_rm,RecordCB,"RecordItem");
			SetComboBoxValue(_rm,NotifyCB,"NotifyItem");
		}
		#endregion
	}
}
