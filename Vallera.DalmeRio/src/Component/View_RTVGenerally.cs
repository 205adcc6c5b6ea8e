/*
 * A property panel for a recipe table view component: it shows the component's column widths, row
 * height, data format, the table index and the record index, and writes each edit straight back to
 * the component. The host first calls DataSource to attach a component and design surface, then
 * UpdateData to load the controls. While UpdateData loads the controls, fComponent is cleared so
 * the change handlers return early instead of writing half-loaded values back. Each handler casts
 * fComponent, sets one property, redraws the surface for layout changes and marks the project
 * unsaved. RedrawAllContent replaces the label texts with localized strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;
using System.ComponentModel;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for View_RTVGenerally.
	/// </summary>
	public class View_RTVGenerally : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		/// <summary>
		/// Base name of the localized resources; RedrawAllContent appends the current UI language
		/// to it before loading.
		/// </summary>
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeTableView.Resource.";

		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		/// <summary>
		/// Data, title and index width accept 10 to 1000; row height accepts up to 1000 with no
		/// minimum set.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit DataWidth;
		private DevExpress.XtraEditors.SpinEdit TitleWidth;
		private DevExpress.XtraEditors.ComboBoxEdit DataFormat;
		private DevExpress.XtraEditors.GroupControl groupControl5;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		/// <summary>
		/// Constant table index, limited to 0..65535; it sits at the same position as TABLE_ID_1,
		/// and only one of the two is visible at a time.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit TABLE_ID_0;
		private Vallera.DalmeRio.VarComboBox TABLE_ID_1;
		private DevExpress.XtraEditors.ComboBoxEdit TypeSelect;
		private Vallera.DalmeRio.VarComboBox GROUP_ID;
		private DevExpress.XtraEditors.SpinEdit IndexWidth;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.SpinEdit RowHeight;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Target of every edit; it is null while UpdateData runs, which every change handler
		/// checks before writing.
		/// </summary>
		private BaseComponent fComponent;
		/// <summary>
		/// Design surface redrawn after edits that change layout; it is set by DataSource and must
		/// be non-null before a layout handler runs.
		/// </summary>
		private IDesignSurface fds;

		public View_RTVGenerally()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.RowHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.IndexWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.DataWidth = new DevExpress.XtraEditors.SpinEdit();
            this.TitleWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.DataFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.GROUP_ID = new Vallera.DalmeRio.VarComboBox();
            this.TABLE_ID_1 = new Vallera.DalmeRio.VarComboBox();
            this.TABLE_ID_0 = new DevExpress.XtraEditors.SpinEdit();
            this.TypeSelect = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RowHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndexWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TABLE_ID_0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeSelect.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.RowHeight);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.IndexWidth);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.DataWidth);
            this.groupControl1.Controls.Add(this.TitleWidth);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.groupControl1.Location = new System.Drawing.Point(5, 95);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(210, 150);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "欄寬";
            // 
            // RowHeight
            // 
            this.RowHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RowHeight.EditValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.RowHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.RowHeight.Location = new System.Drawing.Point(90, 120);
            this.RowHeight.Name = "RowHeight";
            this.RowHeight.Properties.Appearance.Options.UseTextOptions = true;
            this.RowHeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowHeight.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.RowHeight.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowHeight.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.RowHeight.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowHeight.Properties.AutoHeight = false;
            this.RowHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RowHeight.Properties.Mask.EditMask = "d";
            this.RowHeight.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.RowHeight.Size = new System.Drawing.Size(115, 24);
            this.RowHeight.TabIndex = 69;
            this.RowHeight.ValueChanged += new System.EventHandler(this.RowHeight_ValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.labelControl1.Location = new System.Drawing.Point(10, 120);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 23);
            this.labelControl1.TabIndex = 68;
            this.labelControl1.Text = "列高";
            // 
            // IndexWidth
            // 
            this.IndexWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.IndexWidth.EditValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.IndexWidth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.IndexWidth.Location = new System.Drawing.Point(90, 30);
            this.IndexWidth.Name = "IndexWidth";
            this.IndexWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.IndexWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IndexWidth.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.IndexWidth.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IndexWidth.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.IndexWidth.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IndexWidth.Properties.AutoHeight = false;
            this.IndexWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.IndexWidth.Properties.Mask.EditMask = "d";
            this.IndexWidth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.IndexWidth.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.IndexWidth.Size = new System.Drawing.Size(115, 24);
            this.IndexWidth.TabIndex = 67;
            this.IndexWidth.ValueChanged += new System.EventHandler(this.IndexWidth_ValueChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Options.UseTextOptions = true;
            this.labelControl11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl11.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.labelControl11.Location = new System.Drawing.Point(10, 30);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(72, 23);
            this.labelControl11.TabIndex = 66;
            this.labelControl11.Text = "索引欄寬";
            // 
            // DataWidth
            // 
            this.DataWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DataWidth.EditValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.DataWidth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DataWidth.Location = new System.Drawing.Point(90, 90);
            this.DataWidth.Name = "DataWidth";
            this.DataWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.DataWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DataWidth.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.DataWidth.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DataWidth.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.DataWidth.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.DataWidth.Properties.AutoHeight = false;
            this.DataWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DataWidth.Properties.Mask.EditMask = "d";
            this.DataWidth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.DataWidth.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.DataWidth.Size = new System.Drawing.Size(115, 24);
            this.DataWidth.TabIndex = 65;
            this.DataWidth.ValueChanged += new System.EventHandler(this.DataWidth_ValueChanged);
            // 
            // TitleWidth
            // 
            this.TitleWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleWidth.EditValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.TitleWidth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TitleWidth.Location = new System.Drawing.Point(90, 60);
            this.TitleWidth.Name = "TitleWidth";
            this.TitleWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.TitleWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TitleWidth.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.TitleWidth.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TitleWidth.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.TitleWidth.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TitleWidth.Properties.AutoHeight = false;
            this.TitleWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.TitleWidth.Properties.Mask.EditMask = "d";
            this.TitleWidth.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.TitleWidth.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.TitleWidth.Size = new System.Drawing.Size(115, 24);
            this.TitleWidth.TabIndex = 64;
            this.TitleWidth.ValueChanged += new System.EventHandler(this.TitleWidth_ValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseTextOptions = true;
            this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl7.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.labelControl7.Location = new System.Drawing.Point(10, 90);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(72, 23);
            this.labelControl7.TabIndex = 63;
            this.labelControl7.Text = "資料欄寬";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl6.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.labelControl6.Location = new System.Drawing.Point(10, 60);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(72, 23);
            this.labelControl6.TabIndex = 62;
            this.labelControl6.Text = "標題欄寬";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.DataFormat);
            this.groupControl4.Controls.Add(this.labelControl8);
            this.groupControl4.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.groupControl4.Location = new System.Drawing.Point(220, 95);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(210, 150);
            this.groupControl4.TabIndex = 3;
            this.groupControl4.Text = "格式";
            // 
            // DataFormat
            // 
            this.DataFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DataFormat.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DataFormat.Location = new System.Drawing.Point(90, 30);
            this.DataFormat.Name = "DataFormat";
            this.DataFormat.Properties.AutoHeight = false;
            this.DataFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DataFormat.Properties.Items.AddRange(new object[] {
            "DEC",
            "HEX",
            "BCD"});
            this.DataFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.DataFormat.Size = new System.Drawing.Size(115, 24);
            this.DataFormat.TabIndex = 65;
            this.DataFormat.SelectedIndexChanged += new System.EventHandler(this.DataFormat_SelectedIndexChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl8.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.labelControl8.Location = new System.Drawing.Point(10, 30);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(72, 23);
            this.labelControl8.TabIndex = 64;
            this.labelControl8.Text = "資料格式";
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.GROUP_ID);
            this.groupControl5.Controls.Add(this.TABLE_ID_1);
            this.groupControl5.Controls.Add(this.TABLE_ID_0);
            this.groupControl5.Controls.Add(this.TypeSelect);
            this.groupControl5.Controls.Add(this.labelControl10);
            this.groupControl5.Controls.Add(this.labelControl9);
            this.groupControl5.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.groupControl5.Location = new System.Drawing.Point(5, 5);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(425, 85);
            this.groupControl5.TabIndex = 65;
            this.groupControl5.Text = "配方表";
            // 
            // GROUP_ID
            // 
            this.GROUP_ID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GROUP_ID.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.GROUP_ID.fArray = false;
            this.GROUP_ID.fBool = true;
            this.GROUP_ID.fByte = true;
            this.GROUP_ID.fChar = true;
            this.GROUP_ID.fDWord = true;
            this.GROUP_ID.fFloat = true;
            this.GROUP_ID.fInt = true;
            this.GROUP_ID.fLong = true;
            this.GROUP_ID.fString = false;
            this.GROUP_ID.fWord = true;
            this.GROUP_ID.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.GROUP_ID.Location = new System.Drawing.Point(100, 55);
            this.GROUP_ID.Name = "GROUP_ID";
            this.GROUP_ID.Project = null;
            this.GROUP_ID.Size = new System.Drawing.Size(320, 24);
            this.GROUP_ID.TabIndex = 71;
            this.GROUP_ID.ChoiceChanged+=new EventHandler(GROUP_ID_ChoiceChanged);
            // 
            // TABLE_ID_1
            // 
            this.TABLE_ID_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TABLE_ID_1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.TABLE_ID_1.fArray = false;
            this.TABLE_ID_1.fBool = true;
            this.TABLE_ID_1.fByte = true;
            this.TABLE_ID_1.fChar = true;
            this.TABLE_ID_1.fDWord = true;
            this.TABLE_ID_1.fFloat = true;
            this.TABLE_ID_1.fInt = true;
            this.TABLE_ID_1.fLong = true;
            this.TABLE_ID_1.fString = false;
            this.TABLE_ID_1.fWord = true;
            this.TABLE_ID_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TABLE_ID_1.Location = new System.Drawing.Point(180, 30);
            this.TABLE_ID_1.Name = "TABLE_ID_1";
            this.TABLE_ID_1.Project = null;
            this.TABLE_ID_1.Size = new System.Drawing.Size(240, 24);
            this.TABLE_ID_1.TabIndex = 70;
            this.TABLE_ID_1.ChoiceChanged+=new EventHandler(TABLE_ID_1_ChoiceChanged);
            // 
            // TABLE_ID_0
            // 
            this.TABLE_ID_0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TABLE_ID_0.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.TABLE_ID_0.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TABLE_ID_0.Location = new System.Drawing.Point(180, 30);
            this.TABLE_ID_0.Name = "TABLE_ID_0";
            this.TABLE_ID_0.Properties.Appearance.Options.UseTextOptions = true;
            this.TABLE_ID_0.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TABLE_ID_0.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.TABLE_ID_0.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TABLE_ID_0.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.TABLE_ID_0.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TABLE_ID_0.Properties.AutoHeight = false;
            this.TABLE_ID_0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.TABLE_ID_0.Properties.Mask.EditMask = "d";
            this.TABLE_ID_0.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.TABLE_ID_0.Size = new System.Drawing.Size(240, 24);
            this.TABLE_ID_0.TabIndex = 69;
            this.TABLE_ID_0.ValueChanged += new System.EventHandler(this.TABLE_ID_0_ValueChanged);
            // 
            // TypeSelect
            // 
            this.TypeSelect.EditValue = "變量";
            this.TypeSelect.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.TypeSelect.Location = new System.Drawing.Point(100, 30);
            this.TypeSelect.Name = "TypeSelect";
            this.TypeSelect.Properties.AutoHeight = false;
            this.TypeSelect.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TypeSelect.Properties.Items.AddRange(new object[] {
            "常數",
            "變量"});
            this.TypeSelect.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.TypeSelect.Size = new System.Drawing.Size(75, 24);
            this.TypeSelect.TabIndex = 67;
            this.TypeSelect.SelectedIndexChanged += new System.EventHandler(this.TypeSelect_SelectedIndexChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Options.UseTextOptions = true;
            this.labelControl10.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl10.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.labelControl10.Location = new System.Drawing.Point(10, 25);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(85, 23);
            this.labelControl10.TabIndex = 66;
            this.labelControl10.Text = "配方表索引";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseTextOptions = true;
            this.labelControl9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl9.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.labelControl9.Location = new System.Drawing.Point(10, 55);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(85, 23);
            this.labelControl9.TabIndex = 65;
            this.labelControl9.Text = "記錄索引";
            // 
            // View_RTVGenerally
            // 
            this.Controls.Add(this.groupControl5);
            this.Controls.Add(this.groupControl4);
            this.Controls.Add(this.groupControl1);
            this.Name = "View_RTVGenerally";
            this.Size = new System.Drawing.Size(704, 248);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RowHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IndexWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitleWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TABLE_ID_0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeSelect.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region IAttributePanel Members

		public BaseComponent Component
		{
			get
			{
				return fComponent;
			}
		}

		public IDesignSurface ds
		{
			get
			{
				return fds;
			}
		}

		/// <summary>
		/// 當改變此Component時會被使用到
		/// </summary>
		public void UpdateData()
		{
			// Clearing fComponent makes the ValueChanged and ChoiceChanged events raised by the
			// loading below return at once, so the reload does not write values back or mark the
			// project unsaved; the field is restored afterwards.
			BaseComponent source = fComponent;
			fComponent = null;
			UpdateData(source);
			fComponent = source;
		}
        /// <summary>
        /// Only stores the references; the controls are not refreshed until UpdateData is called.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			fds = ds;
			if (fComponent != source)//指向不同Component
			{
				fComponent = source;
			}
		}

		private void UpdateData(BaseComponent source)
		{
			if (source == null)
			{
				return;
			}
			SF_RecipeTableView c = source as SF_RecipeTableView;
			// Both variable pickers need the project to list and resolve variables before their
			// ChoiceVarId is set below.
			TABLE_ID_1.Project = source.DesignerHost.Project;
			GROUP_ID.Project = source.DesignerHost.Project;

			// The component's SerialNumber is shown as the index column width.
			IndexWidth.Value = (decimal)c.SerialNumber;
			DataWidth.Value = (decimal)c.ValueWidth;
			TitleWidth.Value = (decimal)c.TitleWidth;
			RowHeight.Value = (decimal)c.RowHeight;
			// DataFormat's index follows the item order DEC, HEX, BCD, so stored value 1 selects
			// HEX.
			DataFormat.SelectedIndex=Convert.ToInt32(c.DataFormat);

			// TableType 0 means the table is given as a constant number (TABLE_ID_0), and any
			// other value means it is held in a variable (TABLE_ID_1).
			TypeSelect.SelectedIndex = c.RecipeDataSource.TableType;
			TABLE_ID_0.Value = (decimal)c.RecipeDataSource.TableID;
			TABLE_ID_1.ChoiceVarId =  c.RecipeDataSource.TableVarID;

			GROUP_ID.ChoiceVarId = c.GroupID;

			// Shows the editor that matches the loaded table type; the same switch is made in
			// TypeSelect_SelectedIndexChanged.
			if (TypeSelect.SelectedIndex == 0)
			{
				TABLE_ID_0.Visible = true;
				TABLE_ID_1.Visible = false;
			}
			else
			{
				TABLE_ID_0.Visible = false;
				TABLE_ID_1.Visible = true;
			}
		}

		#endregion

		#region IRedrawAllContent 成员

		public void RedrawAllContent()
		{
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");

			string resource = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(resource, this.GetType().Assembly);

			// Keys are looked up in the language-specific resource set; control texts are replaced
			// with whatever it returns.
			groupControl5.Text = rm.GetString("Data");
			labelControl10.Text = rm.GetString("ListIndex");
			labelControl9.Text = rm.GetString("ElementIndex");
			
			groupControl1.Text = rm.GetString("Column");
			labelControl6.Text = rm.GetString("ColumnLB1");
			labelControl7.Text = rm.GetString("ColumnLB0");
			labelControl11.Text = rm.GetString("ColumnLB2");
			labelControl1.Text = rm.GetString("ColumnLB3");

			groupControl4.Text = rm.GetString("Format");
			labelControl8.Text = rm.GetString("DataFormat");

			// Replacing the item texts can disturb the selection, so the index is saved and put
			// back; putting it back raises SelectedIndexChanged, which writes the same TableType
			// again when a component is attached.
			int index=TypeSelect.SelectedIndex;
			TypeSelect.Properties.Items[0] = rm.GetString("ComboBoxValue0");
			TypeSelect.Properties.Items[1] = rm.GetString("ComboBoxValue1");
			TypeSelect.SelectedIndex =index;
		}

		#endregion

		#region Widget Action
		private void TitleWidth_ValueChanged(object sender, System.EventArgs e)
		{
			if (fComponent == null)
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;

			// The spin edit holds a decimal; the mask "d" keeps it whole, so the conversion to int
			// does not round away a fraction.
			c.TitleWidth = Convert.ToInt32(TitleWidth.Value);
			fds.RedrawContent(true);

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void DataWidth_ValueChanged(object sender, System.EventArgs e)
		{
			if (fComponent == null) 
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;
			c.ValueWidth = Convert.ToInt32(DataWidth.Value);

			fds.RedrawContent(true);

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void DataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (fComponent == null) 
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;
			// Stores the selected position as the format code, e.g. BCD at index 2 becomes 2.
			c.DataFormat=Convert.ToUInt32(DataFormat.SelectedIndex);

			fds.RedrawContent(true);

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void TypeSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (fComponent == null) 
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;
			if(TypeSelect.SelectedIndex==0)
			{
				TABLE_ID_0.Visible=true;
				TABLE_ID_1.Visible=false;
			}
			else
			{
				TABLE_ID_0.Visible=false;
				TABLE_ID_1.Visible=true;
			}
			// Only the table type changes here; the stored TableID and TableVarID are both kept,
			// so switching back restores the earlier value.
			c.RecipeDataSource.TableType=TypeSelect.SelectedIndex;

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}

		}
		private void TABLE_ID_0_ValueChanged(object sender, System.EventArgs e)
		{
			if (fComponent == null) 
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;
			// The spin edit's 65535 limit keeps the value within an unsigned 16-bit range.
			c.RecipeDataSource.TableID=Convert.ToInt32(TABLE_ID_0.Value);

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void TABLE_ID_1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (fComponent == null) 
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;
			c.RecipeDataSource.TableVarID=TABLE_ID_1.ChoiceVarId;

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void GROUP_ID_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (fComponent == null) 
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;
			c.GroupID=GROUP_ID.ChoiceVarId;

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void IndexWidth_ValueChanged(object sender, EventArgs e)
		{
			if (fComponent == null)
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;

			// The index column width is stored in SerialNumber, the same property UpdateData reads
			// back.
			c.SerialNumber = Convert.ToInt32(IndexWidth.Value);
			fds.RedrawContent(true);

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void RowHeight_ValueChanged(object sender, EventArgs e)
		{
			if (fComponent == null)
			{
				return;
			}
			SF_RecipeTableView c = fComponent as SF_RecipeTableView;

			c.RowHeight = Convert.ToInt32(RowHeight.Value);
			fds.RedrawContent(true);

			if (fComponent.DesignerHost.Project != null)
			{
				fComponent.DesignerHost.Project.ProjectSaved = false;
			}
		}
		#endregion
	}
}
