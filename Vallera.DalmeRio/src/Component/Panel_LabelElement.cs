/*
 * Provides a settings panel for the label options of a sampling axis, and raises OnDataChanged
 * after each edit. Assigning SamplingAxis stores the object and loads its values into the
 * controls. The event handlers then write every control change straight back into that same
 * object. Assigning SamplingGeneral picks the date/time or the numeric sub-panel from the chart
 * style, and the max/min handlers also pull its Y limits inward. RedrawAllContent reloads captions
 * from resources for the current UI language. The handlers use _axis without a null check, so
 * SamplingAxis is expected to be set before the user edits anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class Panel_LabelElement : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		/// <summary>
		/// Prefix of the resource base name; RedrawAllContent appends the UI language to it.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TrendGraph.Resource.";

		#region Variable
		private DevExpress.XtraEditors.GroupControl LabelSetGB;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl ValuePanel;
		private DevExpress.XtraEditors.CheckEdit IsUseCK;
		private DevExpress.XtraEditors.LabelControl label11;
		private DevExpress.XtraEditors.ComboBoxEdit MaxCB;
		private DevExpress.XtraEditors.LabelControl label10;
		private DevExpress.XtraEditors.LabelControl label9;
		private DevExpress.XtraEditors.LabelControl label8;
		private DevExpress.XtraEditors.ComboBoxEdit MinCB;
		/// <summary>
		/// MaxNUD and MaxVarCB share the location (200,8), as do MinNUD and MinVarCB at (200,48);
		/// the Max/Min style combos toggle which of each pair is visible.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit MaxNUD;
		private DevExpress.XtraEditors.SpinEdit MinNUD;
		private DevExpress.XtraEditors.SpinEdit ValueLengthNUD;
		private DevExpress.XtraEditors.SpinEdit DotPlaceNUD;
		private DevExpress.XtraEditors.PanelControl DataTimePanel;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.LabelControl label7;
		private DevExpress.XtraEditors.SpinEdit IntervalNUD;
		private DevExpress.XtraEditors.ComboBoxEdit DateCB;
		private DevExpress.XtraEditors.ComboBoxEdit TimeCB;
		private DevExpress.XtraEditors.LabelControl SecLB;
		private DevExpress.XtraEditors.ComboBoxEdit IntervalTypeCB;
		private VarComboBox IntervalCB;
		private VarComboBox MinVarCB;
		private VarComboBox MaxVarCB;
		private System.ComponentModel.IContainer components = null;
		#endregion

		public Panel_LabelElement()
		{
			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer layout. The spin edits start at -99999999 to 9999999, the dot place at 0 to 11
		/// and the value length at 1 to 12; both sub-panels start disabled at the same location.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelSetGB = new DevExpress.XtraEditors.GroupControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.IsUseCK = new DevExpress.XtraEditors.CheckEdit();
			this.IntervalCB = new VarComboBox();
			this.IntervalTypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.ValuePanel = new DevExpress.XtraEditors.PanelControl();
			this.DotPlaceNUD = new DevExpress.XtraEditors.SpinEdit();
			this.label8 = new DevExpress.XtraEditors.LabelControl();
			this.label9 = new DevExpress.XtraEditors.LabelControl();
			this.label10 = new DevExpress.XtraEditors.LabelControl();
			this.MaxCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label11 = new DevExpress.XtraEditors.LabelControl();
			this.MaxNUD = new DevExpress.XtraEditors.SpinEdit();
			this.ValueLengthNUD = new DevExpress.XtraEditors.SpinEdit();
			this.MinCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.MinNUD = new DevExpress.XtraEditors.SpinEdit();
			this.MaxVarCB = new VarComboBox();
			this.MinVarCB = new VarComboBox();
			this.DataTimePanel = new DevExpress.XtraEditors.PanelControl();
			this.TimeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.DateCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.IntervalNUD = new DevExpress.XtraEditors.SpinEdit();
			this.SecLB = new DevExpress.XtraEditors.LabelControl();
			this.label5 = new DevExpress.XtraEditors.LabelControl();
			this.label6 = new DevExpress.XtraEditors.LabelControl();
			this.label7 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.LabelSetGB)).BeginInit();
			this.LabelSetGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IsUseCK.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IntervalTypeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ValuePanel)).BeginInit();
			this.ValuePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DotPlaceNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ValueLengthNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTimePanel)).BeginInit();
			this.DataTimePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TimeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DateCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IntervalNUD.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// LabelSetGB
			// 
			this.LabelSetGB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.LabelSetGB.Controls.Add(this.panelControl1);
			this.LabelSetGB.Location = new System.Drawing.Point(0, 0);
			this.LabelSetGB.Name = "LabelSetGB";
			this.LabelSetGB.Size = new System.Drawing.Size(368, 224);
			this.LabelSetGB.TabIndex = 2;
			this.LabelSetGB.Text = "標籤設定";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.IsUseCK);
			this.panelControl1.Controls.Add(this.IntervalCB);
			this.panelControl1.Controls.Add(this.IntervalTypeCB);
			this.panelControl1.Controls.Add(this.ValuePanel);
			this.panelControl1.Controls.Add(this.DataTimePanel);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(2, 21);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(364, 201);
			this.panelControl1.TabIndex = 0;
			// 
			// IsUseCK
			// 
			this.IsUseCK.Location = new System.Drawing.Point(8, 3);
			this.IsUseCK.Name = "IsUseCK";
			this.IsUseCK.Properties.Caption = "Is Use";
			this.IsUseCK.Size = new System.Drawing.Size(120, 19);
			this.IsUseCK.TabIndex = 0;
			this.IsUseCK.CheckedChanged += new System.EventHandler(this.IsUseCK_CheckedChanged);
			// 
			// IntervalCB
			// 
			this.IntervalCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.IntervalCB.fArray = true;
			this.IntervalCB.fBool = true;
			this.IntervalCB.fByte = true;
			this.IntervalCB.fChar = true;
			this.IntervalCB.fDWord = true;
			this.IntervalCB.fFloat = true;
			this.IntervalCB.fInt = true;
			this.IntervalCB.fLong = true;
			this.IntervalCB.fString = false;
			this.IntervalCB.fWord = true;
			this.IntervalCB.Location = new System.Drawing.Point(128, 200);
			this.IntervalCB.Name = "IntervalCB";
			this.IntervalCB.Project = null;
			this.IntervalCB.Size = new System.Drawing.Size(128, 21);
			this.IntervalCB.TabIndex = 48;
			this.IntervalCB.ChoiceChanged += new System.EventHandler(this.IntervalCB_ChoiceChanged);
			// 
			// IntervalTypeCB
			// 
			this.IntervalTypeCB.Location = new System.Drawing.Point(16, 200);
			this.IntervalTypeCB.Name = "IntervalTypeCB";
			this.IntervalTypeCB.Properties.AutoHeight = false;
			this.IntervalTypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.IntervalTypeCB.Properties.Items.AddRange(new object[] {
				"常數",
				"變量"});
			this.IntervalTypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.IntervalTypeCB.Size = new System.Drawing.Size(100, 24);
			this.IntervalTypeCB.TabIndex = 3;
			this.IntervalTypeCB.SelectedIndexChanged += new System.EventHandler(this.IntervalTypeCB_SelectedIndexChanged);
			// 
			// ValuePanel
			// 
			this.ValuePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ValuePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.ValuePanel.Controls.Add(this.DotPlaceNUD);
			this.ValuePanel.Controls.Add(this.label8);
			this.ValuePanel.Controls.Add(this.label9);
			this.ValuePanel.Controls.Add(this.label10);
			this.ValuePanel.Controls.Add(this.MaxCB);
			this.ValuePanel.Controls.Add(this.label11);
			this.ValuePanel.Controls.Add(this.MaxNUD);
			this.ValuePanel.Controls.Add(this.ValueLengthNUD);
			this.ValuePanel.Controls.Add(this.MinCB);
			this.ValuePanel.Controls.Add(this.MinNUD);
			this.ValuePanel.Controls.Add(this.MaxVarCB);
			this.ValuePanel.Controls.Add(this.MinVarCB);
			this.ValuePanel.Enabled = false;
			this.ValuePanel.Location = new System.Drawing.Point(8, 24);
			this.ValuePanel.Name = "ValuePanel";
			this.ValuePanel.Size = new System.Drawing.Size(348, 160);
			this.ValuePanel.TabIndex = 1;
			// 
			// DotPlaceNUD
			// 
			this.DotPlaceNUD.EditValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.DotPlaceNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.DotPlaceNUD.Location = new System.Drawing.Point(88, 128);
			this.DotPlaceNUD.Name = "DotPlaceNUD";
			this.DotPlaceNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.DotPlaceNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotPlaceNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.DotPlaceNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotPlaceNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.DotPlaceNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotPlaceNUD.Properties.AutoHeight = false;
			this.DotPlaceNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DotPlaceNUD.Properties.Mask.EditMask = "d";
			this.DotPlaceNUD.Properties.MaxValue = new decimal(new int[] {
				11,
				0,
				0,
				0});
			this.DotPlaceNUD.Size = new System.Drawing.Size(104, 24);
			this.DotPlaceNUD.TabIndex = 31;
			this.DotPlaceNUD.ValueChanged += new System.EventHandler(this.DotPlaceNUD_ValueChanged);
			// 
			// label8
			// 
			this.label8.Appearance.Options.UseTextOptions = true;
			this.label8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label8.Location = new System.Drawing.Point(8, 133);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(52, 14);
			this.label8.TabIndex = 4;
			this.label8.Text = "Dot Place";
			// 
			// label9
			// 
			this.label9.Appearance.Options.UseTextOptions = true;
			this.label9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label9.Location = new System.Drawing.Point(8, 93);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(73, 14);
			this.label9.TabIndex = 3;
			this.label9.Text = "Value Length";
			// 
			// label10
			// 
			this.label10.Appearance.Options.UseTextOptions = true;
			this.label10.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label10.Location = new System.Drawing.Point(8, 53);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(49, 14);
			this.label10.TabIndex = 2;
			this.label10.Text = "Min Style";
			// 
			// MaxCB
			// 
			this.MaxCB.Location = new System.Drawing.Point(88, 8);
			this.MaxCB.Name = "MaxCB";
			this.MaxCB.Properties.AutoHeight = false;
			this.MaxCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.MaxCB.Properties.Items.AddRange(new object[] {
				"常數",
				"變量"});
			this.MaxCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.MaxCB.Size = new System.Drawing.Size(104, 24);
			this.MaxCB.TabIndex = 1;
			this.MaxCB.SelectedIndexChanged += new System.EventHandler(this.MaxCB_SelectedIndexChanged);
			// 
			// label11
			// 
			this.label11.Appearance.Options.UseTextOptions = true;
			this.label11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label11.Location = new System.Drawing.Point(8, 13);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(52, 14);
			this.label11.TabIndex = 0;
			this.label11.Text = "Max Style";
			// 
			// MaxNUD
			// 
			this.MaxNUD.EditValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.MaxNUD.Location = new System.Drawing.Point(200, 8);
			this.MaxNUD.Name = "MaxNUD";
			this.MaxNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.MaxNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.MaxNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxNUD.Properties.AutoHeight = false;
			this.MaxNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MaxNUD.Properties.Mask.EditMask = "d";
			this.MaxNUD.Properties.MaxValue = new decimal(new int[] {
				9999999,
				0,
				0,
				0});
			this.MaxNUD.Properties.MinValue = new decimal(new int[] {
				99999999,
				0,
				0,
				-2147483648});
			this.MaxNUD.Size = new System.Drawing.Size(128, 24);
			this.MaxNUD.TabIndex = 28;
			this.MaxNUD.ValueChanged += new System.EventHandler(this.MaxNUD_ValueChanged);
			// 
			// ValueLengthNUD
			// 
			this.ValueLengthNUD.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.ValueLengthNUD.Location = new System.Drawing.Point(88, 88);
			this.ValueLengthNUD.Name = "ValueLengthNUD";
			this.ValueLengthNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.ValueLengthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ValueLengthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.ValueLengthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ValueLengthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.ValueLengthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ValueLengthNUD.Properties.AutoHeight = false;
			this.ValueLengthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ValueLengthNUD.Properties.Mask.EditMask = "d";
			this.ValueLengthNUD.Properties.MaxValue = new decimal(new int[] {
				12,
				0,
				0,
				0});
			this.ValueLengthNUD.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.ValueLengthNUD.Size = new System.Drawing.Size(104, 24);
			this.ValueLengthNUD.TabIndex = 30;
			this.ValueLengthNUD.ValueChanged += new System.EventHandler(this.ValueLengthNUD_ValueChanged);
			// 
			// MinCB
			// 
			this.MinCB.Location = new System.Drawing.Point(88, 48);
			this.MinCB.Name = "MinCB";
			this.MinCB.Properties.AutoHeight = false;
			this.MinCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.MinCB.Properties.Items.AddRange(new object[] {
				"常數",
				"變量"});
			this.MinCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.MinCB.Size = new System.Drawing.Size(104, 24);
			this.MinCB.TabIndex = 5;
			this.MinCB.SelectedIndexChanged += new System.EventHandler(this.MinCB_SelectedIndexChanged);
			// 
			// MinNUD
			// 
			this.MinNUD.EditValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			this.MinNUD.Location = new System.Drawing.Point(200, 48);
			this.MinNUD.Name = "MinNUD";
			this.MinNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.MinNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.MinNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinNUD.Properties.AutoHeight = false;
			this.MinNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MinNUD.Properties.Mask.EditMask = "d";
			this.MinNUD.Properties.MaxValue = new decimal(new int[] {
				9999999,
				0,
				0,
				0});
			this.MinNUD.Properties.MinValue = new decimal(new int[] {
				99999999,
				0,
				0,
				-2147483648});
			this.MinNUD.Size = new System.Drawing.Size(128, 24);
			this.MinNUD.TabIndex = 29;
			this.MinNUD.ValueChanged += new System.EventHandler(this.MinNUD_ValueChanged);
			// 
			// MaxVarCB
			// 
			this.MaxVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.MaxVarCB.fArray = true;
			this.MaxVarCB.fBool = false;
			this.MaxVarCB.fByte = true;
			this.MaxVarCB.fChar = true;
			this.MaxVarCB.fDWord = true;
			this.MaxVarCB.fFloat = false;
			this.MaxVarCB.fInt = true;
			this.MaxVarCB.fLong = true;
			this.MaxVarCB.fString = false;
			this.MaxVarCB.fWord = true;
			this.MaxVarCB.Location = new System.Drawing.Point(200, 8);
			this.MaxVarCB.Name = "MaxVarCB";
			this.MaxVarCB.Project = null;
			this.MaxVarCB.Size = new System.Drawing.Size(128, 24);
			this.MaxVarCB.TabIndex = 26;
			this.MaxVarCB.ChoiceChanged += new System.EventHandler(this.MaxVarCB_ChoiceChanged);
			// 
			// MinVarCB
			// 
			this.MinVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.MinVarCB.fArray = true;
			this.MinVarCB.fBool = false;
			this.MinVarCB.fByte = true;
			this.MinVarCB.fChar = true;
			this.MinVarCB.fDWord = true;
			this.MinVarCB.fFloat = false;
			this.MinVarCB.fInt = true;
			this.MinVarCB.fLong = true;
			this.MinVarCB.fString = false;
			this.MinVarCB.fWord = true;
			this.MinVarCB.Location = new System.Drawing.Point(200, 48);
			this.MinVarCB.Name = "MinVarCB";
			this.MinVarCB.Project = null;
			this.MinVarCB.Size = new System.Drawing.Size(128, 24);
			this.MinVarCB.TabIndex = 27;
			this.MinVarCB.ChoiceChanged += new System.EventHandler(this.MinVarCB_ChoiceChanged);
			// 
			// DataTimePanel
			// 
			this.DataTimePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.DataTimePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.DataTimePanel.Controls.Add(this.TimeCB);
			this.DataTimePanel.Controls.Add(this.DateCB);
			this.DataTimePanel.Controls.Add(this.IntervalNUD);
			this.DataTimePanel.Controls.Add(this.SecLB);
			this.DataTimePanel.Controls.Add(this.label5);
			this.DataTimePanel.Controls.Add(this.label6);
			this.DataTimePanel.Controls.Add(this.label7);
			this.DataTimePanel.Enabled = false;
			this.DataTimePanel.Location = new System.Drawing.Point(8, 24);
			this.DataTimePanel.Name = "DataTimePanel";
			this.DataTimePanel.Size = new System.Drawing.Size(348, 120);
			this.DataTimePanel.TabIndex = 2;
			// 
			// TimeCB
			// 
			this.TimeCB.Location = new System.Drawing.Point(120, 88);
			this.TimeCB.Name = "TimeCB";
			this.TimeCB.Properties.AutoHeight = false;
			this.TimeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.TimeCB.Properties.Items.AddRange(new object[] {
				"無",
				"hh:mm:ss",
				"hh:mm",
				"nn:ss"});
			this.TimeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.TimeCB.Size = new System.Drawing.Size(104, 24);
			this.TimeCB.TabIndex = 6;
			this.TimeCB.SelectedIndexChanged += new System.EventHandler(this.TimeCB_SelectedIndexChanged);
			// 
			// DateCB
			// 
			this.DateCB.Location = new System.Drawing.Point(120, 48);
			this.DateCB.Name = "DateCB";
			this.DateCB.Properties.AutoHeight = false;
			this.DateCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.DateCB.Properties.Items.AddRange(new object[] {
				"無",
				"yyyy/mm/dd",
				"mm/dd/yyyy",
				"dd/mm/yyyy"});
			this.DateCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.DateCB.Size = new System.Drawing.Size(104, 24);
			this.DateCB.TabIndex = 5;
			this.DateCB.SelectedIndexChanged += new System.EventHandler(this.DateCB_SelectedIndexChanged);
			// 
			// IntervalNUD
			// 
			this.IntervalNUD.EditValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.IntervalNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.IntervalNUD.Location = new System.Drawing.Point(120, 8);
			this.IntervalNUD.Name = "IntervalNUD";
			this.IntervalNUD.Properties.AutoHeight = false;
			this.IntervalNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.IntervalNUD.Properties.Mask.EditMask = "d";
			this.IntervalNUD.Properties.MaxValue = new decimal(new int[] {
				100,
				0,
				0,
				0});
			this.IntervalNUD.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.IntervalNUD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.IntervalNUD.Size = new System.Drawing.Size(104, 24);
			this.IntervalNUD.TabIndex = 4;
			this.IntervalNUD.ValueChanged += new System.EventHandler(this.IntervalNUD_ValueChanged);
			// 
			// SecLB
			// 
			this.SecLB.Appearance.Options.UseTextOptions = true;
			this.SecLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.SecLB.Location = new System.Drawing.Point(232, 8);
			this.SecLB.Name = "SecLB";
			this.SecLB.Size = new System.Drawing.Size(24, 14);
			this.SecLB.TabIndex = 7;
			this.SecLB.Text = "分鐘";
			// 
			// label5
			// 
			this.label5.Appearance.Options.UseTextOptions = true;
			this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label5.Location = new System.Drawing.Point(8, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(105, 14);
			this.label5.TabIndex = 1;
			this.label5.Text = "Show Time Length";
			// 
			// label6
			// 
			this.label6.Appearance.Options.UseTextOptions = true;
			this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label6.Location = new System.Drawing.Point(8, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 14);
			this.label6.TabIndex = 2;
			this.label6.Text = "Date Format";
			// 
			// label7
			// 
			this.label7.Appearance.Options.UseTextOptions = true;
			this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label7.Location = new System.Drawing.Point(8, 88);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(69, 14);
			this.label7.TabIndex = 3;
			this.label7.Text = "Time Format";
			// 
			// Panel_LabelElement
			// 
			this.Controls.Add(this.LabelSetGB);
			this.Name = "Panel_LabelElement";
			this.Size = new System.Drawing.Size(368, 224);
			((System.ComponentModel.ISupportInitialize)(this.LabelSetGB)).EndInit();
			this.LabelSetGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.IsUseCK.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IntervalTypeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValuePanel)).EndInit();
			this.ValuePanel.ResumeLayout(false);
			this.ValuePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DotPlaceNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValueLengthNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTimePanel)).EndInit();
			this.DataTimePanel.ResumeLayout(false);
			this.DataTimePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TimeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IntervalNUD.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region	Event
		private EventHandler _onDataChanged;
		/// <summary>
		/// The add and remove accessors are synchronized on the instance, so concurrent subscribe
		/// and unsubscribe calls are serialized.
		/// </summary>
		public event EventHandler OnDataChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_onDataChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_onDataChanged -= value;
			}
		}
		#endregion

		#region Property
		private Prop_SamplingGeneral _general;
		/// <summary>
		/// A null value is stored but leaves the visible panel unchanged. ChartStyle 0 shows the
		/// date/time panel, and any other value shows the numeric panel.
		/// </summary>
		public Prop_SamplingGeneral SamplingGeneral
		{
			get
			{
				return _general;
			}
			set
			{
				_general = value;
				if (_general == null)
				{
					return;
				}
				if (_general.ChartStyle == 0)
				{
					ShowActivePanel(LabelStyle.DataAndTime);
				}
				else
				{
					ShowActivePanel(LabelStyle.Number);
				}
			}
		}
		private Prop_SamplingAxis _axis;
		/// <summary>
		/// Loads the controls from the new object right away; a null value is stored and loads
		/// nothing.
		/// </summary>
		public Prop_SamplingAxis SamplingAxis
		{
			get
			{
				return _axis;
			}
			set
			{
				_axis = value;
				InsertElement(_axis);
			}
		}
		/// <summary>
		/// Each assignment that changes a control's value fires that control's handler. The handler
		/// writes the same value back into _axis (which is source) and raises OnDataChanged, so
		/// loading can raise the event several times.
		/// </summary>
		private void InsertElement(Prop_SamplingAxis source)
		{
			if (source == null)
			{
				return;
			}

			//label panel
			IsUseCK.Checked = source.IsUseLabel;
			ShowActivePanel(source.LabelStyle);


			//lable value
			MaxCB.SelectedIndex = source.MaxLimit.Type;
			// Widens the range to Int32 before assigning, so a stored constant outside the
			// designer range of -99999999 to 9999999 is not cut to the editor's limits.
			SetNUDRange(MaxNUD);
			MaxNUD.Value = source.MaxLimit.Constant;
			MaxVarCB.Project = ProjectService.Projects.CurrentProject;
			MaxVarCB.ChoiceVarId = source.MaxLimit.Tag.ID;

			MinCB.SelectedIndex = source.MinLimit.Type;
			SetNUDRange(MinNUD);
			MinNUD.Value = source.MinLimit.Constant;
			MinVarCB.Project = ProjectService.Projects.CurrentProject;
			MinVarCB.ChoiceVarId = source.MinLimit.Tag.ID;

			ValueLengthNUD.Value = source.ValueLength;
			DotPlaceNUD.Value = source.DotSet;

			//label dateTime
			IntervalTypeCB.SelectedIndex = source.TimeInterval.Type;
			// A stored interval below the editor minimum of 1 (for example 0) is raised to 1 in
			// the source object before it is shown.
			if (source.TimeInterval.Constant < IntervalNUD.Properties.MinValue)
			{
				source.TimeInterval.Constant = Convert.ToInt32(IntervalNUD.Properties.MinValue);
			}
			IntervalNUD.Value = source.TimeInterval.Constant;
			IntervalCB.Project = ProjectService.Projects.CurrentProject;
			IntervalCB.ChoiceVarId = source.TimeInterval.Tag.ID;

			DateCB.SelectedIndex = source.DateFormat;
			TimeCB.SelectedIndex = source.TimeFormat;
		}
		#endregion

		#region Function
		/// <summary>
		/// Raises OnDataChanged with this panel as the sender, and does nothing when there are no
		/// subscribers.
		/// </summary>
		private void OnDataChanging()
		{
			if (_onDataChanged != null)
			{
				_onDataChanged.Invoke(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// 置換預顯示的labelpanel
		/// </summary>
		/// <param name="Style"></param>
		private void ShowActivePanel(LabelStyle Style)
		{
			// Any style other than these two leaves both panels' visibility as it was.
			switch (Style)
			{
				case LabelStyle.Number:
					ValuePanel.Visible = true;
					DataTimePanel.Visible = false;
					break;
				case LabelStyle.DataAndTime:
					ValuePanel.Visible = false;
					DataTimePanel.Visible = true;
					// Moves the date/time panel onto the numeric panel's bounds, which also
					// stretches its height from 120 to 160.
					DataTimePanel.Location = ValuePanel.Location;
					DataTimePanel.Size = ValuePanel.Size;
					break;
			}
		}

		private void SetNUDRange(DevExpress.XtraEditors.SpinEdit source)
		{
			//因為NumberObject的單位不見得是cm，所以要設的大一點
			source.Properties.MaxValue = Int32.MaxValue;
			source.Properties.MinValue = Int32.MinValue;
		}

		/// <summary>
		/// 檢查最大值與最小值相對關係，若不正確則調成等值
		/// </summary>
		/// <param name="IsCheckMax"></param>
		private void CheckRangeValue(Boolean IsCheckMax)
		{
			// Runs only when both limits are constants; a variable on either side skips the check.
			if (_axis.MaxLimit.Type != 0 || _axis.MinLimit.Type != 0)
			{
				return;
			}
			if (_axis.MaxLimit.Constant >= _axis.MinLimit.Constant)//採取最大值
			{
				return;
			}
			//是常數的條件下，最大值比最小值小時，採取最小值
			if (IsCheckMax)
			{
				_axis.MaxLimit.Constant = _axis.MinLimit.Constant;
				MaxNUD.Value = _axis.MaxLimit.Constant;
			}
			else
			{
				_axis.MinLimit.Constant = _axis.MaxLimit.Constant;
				MinNUD.Value = _axis.MinLimit.Constant;
			}
		}

		private void SetPanelLabelName(ResourceManager manager, DevExpress.XtraEditors.PanelControl panel, String SelectName)
		{
			// Only LabelControls are counted, in Controls order. For ValuePanel that is label8 to
			// label11, keyed ValueLabel0 to ValueLabel3; for DataTimePanel it is SecLB and label5
			// to label7, keyed DateTimeLabel0 to DateTimeLabel3.
			Int32 i = 0;
			String Space;
			foreach (Control Set in panel.Controls)
			{
				if (Set is DevExpress.XtraEditors.LabelControl)
				{
					Space = SelectName + Convert.ToInt32(i);
					Set.Text = manager.GetString(Space);
					i++;
				}
			}
		}

		private void SetComboBoxName(ResourceManager manager, DevExpress.XtraEditors.ComboBoxEdit combobox, String SelectName)
		{
			// Keeps the selection index so it can be put back after every item text is replaced
			// with the resource string for key SelectName plus the index.
			Int32 Temp = combobox.SelectedIndex;
			for (Int32 i = 0; i < combobox.Properties.Items.Count; i++)
			{
				String Space = SelectName + Convert.ToString(i);
				combobox.Properties.Items[i] = manager.GetString(Space);
			}
			combobox.SelectedIndex = Temp;
		}
		#endregion

		#region Event
		/// <summary>
		/// Enables both sub-panels together, whichever of them is currently visible.
		/// </summary>
		private void IsUseCK_CheckedChanged(object sender, EventArgs e)
		{
			ValuePanel.Enabled = IsUseCK.Checked;
			DataTimePanel.Enabled = IsUseCK.Checked;
			_axis.IsUseLabel = IsUseCK.Checked;
			OnDataChanging();
		}

		private void MaxCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 (constant) shows the spin edit and index 1 (variable) shows the variable
			// picker; any other index keeps the current visibility but is still written to the
			// type.
			switch (MaxCB.SelectedIndex)
			{
				case 0:
					MaxNUD.Visible = true;
					MaxVarCB.Visible = false;
					break;
				case 1:
					MaxNUD.Visible = false;
					MaxVarCB.Visible = true;
					break;
			}
			_axis.MaxLimit.Type = MaxCB.SelectedIndex;
			CheckRangeValue(true);
			OnDataChanging();
		}

		private void MaxVarCB_ChoiceChanged(object sender, EventArgs e)
		{
			_axis.MaxLimit.Tag.ID = MaxVarCB.ChoiceVarId;
			_axis.MaxLimit.Tag.Name = MaxVarCB.ChoiceVarName;
			OnDataChanging();
		}

		private void MaxNUD_ValueChanged(object sender, EventArgs e)
		{
			// When the min is a constant and the new max falls below it, the editor is reset to
			// the stored max. That reset re-enters this handler, and nothing else is written on
			// this pass.
			if (_axis.MinLimit.Type == 0 && MaxNUD.Value < _axis.MinLimit.Constant)
			{
				MaxNUD.Value = _axis.MaxLimit.Constant;
				return;
			}
			if (_general != null)
			{
				// Pulls the general Y max down to the label max. Example: a general max of 100
				// with a new label max of 80 sets the general max to 80.
				if (_general.YMaxLimit.LimitSet.Constant > MaxNUD.Value)
				{
					_general.YMaxLimit.LimitSet.Constant = Convert.ToInt32(MaxNUD.Value);
				}
			}
			_axis.MaxLimit.Constant = Convert.ToInt32(MaxNUD.Value);
			OnDataChanging();
		}

		private void MinCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (MinCB.SelectedIndex)
			{
				case 0:
					MinNUD.Visible = true;
					MinVarCB.Visible = false;
					break;
				case 1:
					MinNUD.Visible = false;
					MinVarCB.Visible = true;
					break;
			}
			_axis.MinLimit.Type = MinCB.SelectedIndex;
			CheckRangeValue(false);
			OnDataChanging();
		}

		private void MinVarCB_ChoiceChanged(object sender, EventArgs e)
		{
			_axis.MinLimit.Tag.ID = MinVarCB.ChoiceVarId;
			_axis.MinLimit.Tag.Name = MinVarCB.ChoiceVarName;
			OnDataChanging();
		}

		private void MinNUD_ValueChanged(object sender, EventArgs e)
		{
			// Mirror of MaxNUD_ValueChanged: a new min above a constant max is reverted, and the
			// general Y min is raised to the label min.
			if (_axis.MaxLimit.Type == 0 && MinNUD.Value > _axis.MaxLimit.Constant)
			{
				MinNUD.Value = _axis.MinLimit.Constant;
				return;
			}
			if (_general != null)
			{
				if (_general.YMinLimit.LimitSet.Constant < MinNUD.Value)
				{
					_general.YMinLimit.LimitSet.Constant = Convert.ToInt32(MinNUD.Value);
				}
			}
			_axis.MinLimit.Constant = Convert.ToInt32(MinNUD.Value);
			OnDataChanging();
		}

		private void ValueLengthNUD_ValueChanged(object sender, EventArgs e)
		{
			// Keeps DotSet below ValueLength. Example: length 5 and dot 4, with the length lowered
			// to 4, sets dot to 3. The DotPlaceNUD assignment fires its own handler, which also
			// raises OnDataChanged.
			if (_axis.DotSet >= ValueLengthNUD.Value)
			{
				DotPlaceNUD.Value = ValueLengthNUD.Value-1;
				_axis.DotSet = Convert.ToInt32(DotPlaceNUD.Value);
			}
			_axis.ValueLength = Convert.ToInt32(ValueLengthNUD.Value);
			OnDataChanging();
		}

		private void DotPlaceNUD_ValueChanged(object sender, EventArgs e)
		{
			// Mirror rule. A dot place at or above the length pushes the length to dot + 1; the
			// dot maximum of 11 keeps this within the length maximum of 12.
			if (_axis.ValueLength <= DotPlaceNUD.Value)
			{
				ValueLengthNUD.Value = DotPlaceNUD.Value + 1;
				_axis.ValueLength = Convert.ToInt32(ValueLengthNUD.Value);
			}
			_axis.DotSet = Convert.ToInt32(DotPlaceNUD.Value);
			OnDataChanging();
		}

		private void IntervalTypeCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same constant/variable toggle as MaxCB, here for the time interval.
			switch (IntervalTypeCB.SelectedIndex)
			{
				case 0:
					IntervalNUD.Visible = true;
					IntervalCB.Visible = false;
					break;
				case 1:
					IntervalNUD.Visible = false;
					IntervalCB.Visible = true;
					break;
			}
			_axis.TimeInterval.Type = IntervalTypeCB.SelectedIndex;
			OnDataChanging();
		}

		private void IntervalNUD_ValueChanged(object sender, EventArgs e)
		{
			_axis.TimeInterval.Constant = Convert.ToInt32(IntervalNUD.Value);
			OnDataChanging();
		}

		/// <summary>
		/// Copies both the id and the name of the chosen variable, so the tag keeps a name
		/// alongside the id.
		/// </summary>
		private void IntervalCB_ChoiceChanged(object sender, EventArgs e)
		{
			_axis.TimeInterval.Tag.ID = IntervalCB.ChoiceVarId;
			_axis.TimeInterval.Tag.Name = IntervalCB.ChoiceVarName;
			OnDataChanging();
		}

		private void DateCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			_axis.DateFormat = DateCB.SelectedIndex;
			OnDataChanging();
		}

		private void TimeCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			_axis.TimeFormat = TimeCB.SelectedIndex;
			OnDataChanging();
		}

		public void RedrawAllContent()
		{
			IPropertyService service = (IPropertyService)ServiceManager.GetService("PropertyService");
			// Builds the resource base name from the prefix plus the UI language, and looks it up
			// in this control's assembly.
			String Space = ResourceSpace + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager manager = new ResourceManager(Space, this.GetType().Assembly);

			LabelSetGB.Text = manager.GetString("LabelSet");
			IsUseCK.Text = manager.GetString("IsUse");
			// All three constant/variable combos share the ComboBoxValue keys, because they have
			// the same two items.
			SetComboBoxName(manager, MaxCB, "ComboBoxValue");
			SetComboBoxName(manager, MinCB, "ComboBoxValue");
			SetComboBoxName(manager, IntervalTypeCB, "ComboBoxValue");
			SetPanelLabelName(manager, ValuePanel, "ValueLabel");
			SetPanelLabelName(manager, DataTimePanel, "DateTimeLabel");
		}
		#endregion
	}
}
