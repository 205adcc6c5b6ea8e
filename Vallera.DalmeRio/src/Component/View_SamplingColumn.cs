/*
 * A designer panel for editing the display columns of an SF_DataSamplingView component. The left
 * grid lists the component's SamplingColumnStructure entries through an InsideSamplingManager
 * table. The right detail group edits the selected entry, which is kept in groupControl2.Tag.
 * Every edit writes to that structure and its entry in PropDataSampling.ColumnStructure, asks the
 * design surface to redraw, and marks the project unsaved. RedrawAllContent must run before any
 * row is selected, because it creates the ResourceManager that row selection and column-type
 * switching read. DataSource supplies the component and design surface that the handlers depend
 * on.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// View_SamplingColumn 的摘要描述。
	/// </summary>
	public class View_SamplingColumn : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		/// <summary>
		/// Prefix for the localized resource base name; RedrawAllContent appends the UI language to
		/// it.
		/// </summary>
		const string ResourceSpace = @"Vallera.DalmeRio.Component.SF_DataSamplingView.Resource.";
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.SimpleButton Down_button;
		private DevExpress.XtraEditors.SimpleButton Up_button;
		private DevExpress.XtraEditors.SimpleButton DelLine_button;
		private DevExpress.XtraEditors.SimpleButton AddNewLine_button;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn SerialGC; 
		private DevExpress.XtraGrid.Columns.GridColumn TitleNameGC;
		private DevExpress.XtraGrid.Columns.GridColumn ColumnTypeGC;
		private Vallera.DalmeRio.UI.ColorButtonEx ColumnColorBT;
		private DevExpress.XtraEditors.SpinEdit DataIndexNUD;
		private DevExpress.XtraEditors.TextEdit NameTB;
		private DevExpress.XtraEditors.SpinEdit WidthNUD;
		private DevExpress.XtraEditors.ComboBoxEdit ColumnTypeCB;
		private Vallera.DalmeRio.UI.ColorButtonEx TextColorBT;
		private DevExpress.XtraEditors.ComboBoxEdit DataTypeCB;
		private DevExpress.XtraEditors.SpinEdit DotSiteNUD;
		private DevExpress.XtraEditors.ComboBoxEdit DateCB;
		private DevExpress.XtraEditors.ComboBoxEdit TimeCB;
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays null until RedrawAllContent runs; ClickRowActive, DecideColumnTypeElementShow and
		/// SetComboBoxItem all read it.
		/// </summary>
		private ResourceManager _rm = null;
		/// <summary>
		/// The edited component; every handler returns early while it is null, which UpdateData()
		/// uses to silence them during reloads.
		/// </summary>
		private BaseComponent _Component;
		private IDesignSurface _ds;
		/// <summary>
		/// Holds the table behind the grid; row numbers passed to it are 1-based serials.
		/// </summary>
		private InsideSamplingManager _manager;
		/// <summary>
		/// Selects which language slot of TitleRow.Text is read and written.
		/// </summary>
		private int _LangIndex;
		/// <summary>
		/// Pointer position from the last MouseDown on the grid, kept because the Click event
		/// carries no coordinates.
		/// </summary>
		private Point _mousesite = Point.Empty;
		/// <summary>
		/// Set just before rows are deleted, so the SelectionChanged raised by the deletion is
		/// consumed once instead of reloading the detail panel.
		/// </summary>
		private bool _DeleteFlage;

		public View_SamplingColumn()
		{
			//
			// Windows 表單設計工具支援的必要項
			//
			InitializeComponent();

			// The manager must exist before SetGridSource binds the grid columns and data source
			// to it.
			_manager = new InsideSamplingManager();
			SetGridSource();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Unhooks the language handler added in DataSource, so the project stops calling
                // into this disposed control.
                if (_Component != null && _Component.DesignerHost != null)
                    _Component.DesignerHost.Project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.SerialGC = new DevExpress.XtraGrid.Columns.GridColumn();
			this.TitleNameGC = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ColumnTypeGC = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.ColumnColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.NameTB = new DevExpress.XtraEditors.TextEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.WidthNUD = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.ColumnTypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.TextColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.DataTypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.DotSiteNUD = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.DataIndexNUD = new DevExpress.XtraEditors.SpinEdit();
			this.DateCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.TimeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.Down_button = new DevExpress.XtraEditors.SimpleButton();
			this.Up_button = new DevExpress.XtraEditors.SimpleButton();
			this.DelLine_button = new DevExpress.XtraEditors.SimpleButton();
			this.AddNewLine_button = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NameTB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ColumnTypeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTypeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DotSiteNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataIndexNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DateCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TimeCB.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.gridControl1);
			this.groupControl1.Controls.Add(this.groupControl2);
			this.groupControl1.Controls.Add(this.Down_button);
			this.groupControl1.Controls.Add(this.Up_button);
			this.groupControl1.Controls.Add(this.DelLine_button);
			this.groupControl1.Controls.Add(this.AddNewLine_button);
			this.groupControl1.Location = new System.Drawing.Point(8, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(760, 232);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "groupControl1";
			// 
			// gridControl1
			// 
			this.gridControl1.EmbeddedNavigator.Name = "";
			this.gridControl1.Location = new System.Drawing.Point(16, 64);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(272, 152);
			this.gridControl1.TabIndex = 71;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										this.gridView1});
			this.gridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseDown);
			this.gridControl1.Click += new System.EventHandler(this.gridControl1_Click);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							 this.SerialGC,
																							 this.TitleNameGC,
																							 this.ColumnTypeGC});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
																									  new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.SerialGC, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
			this.gridView1.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView1_CustomColumnSort);
			this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
			// 
			// SerialGC
			// 
			this.SerialGC.AppearanceCell.Options.UseTextOptions = true;
			this.SerialGC.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.SerialGC.Caption = "Serial No";
			this.SerialGC.Name = "SerialGC";
			this.SerialGC.OptionsColumn.AllowFocus = false;
			this.SerialGC.OptionsColumn.AllowMove = false;
			this.SerialGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.SerialGC.OptionsColumn.ReadOnly = true;
			this.SerialGC.OptionsFilter.AllowFilter = false;
			this.SerialGC.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.SerialGC.Visible = true;
			this.SerialGC.VisibleIndex = 0;
			this.SerialGC.Width = 70;
			// 
			// TitleNameGC
			// 
			this.TitleNameGC.Caption = "Name";
			this.TitleNameGC.Name = "TitleNameGC";
			this.TitleNameGC.OptionsColumn.AllowFocus = false;
			this.TitleNameGC.OptionsColumn.AllowMove = false;
			this.TitleNameGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.TitleNameGC.OptionsColumn.ReadOnly = true;
			this.TitleNameGC.OptionsFilter.AllowFilter = false;
			this.TitleNameGC.Visible = true;
			this.TitleNameGC.VisibleIndex = 1;
			this.TitleNameGC.Width = 94;
			// 
			// ColumnTypeGC
			// 
			this.ColumnTypeGC.Caption = "ColumnType";
			this.ColumnTypeGC.Name = "ColumnTypeGC";
			this.ColumnTypeGC.OptionsColumn.AllowFocus = false;
			this.ColumnTypeGC.OptionsColumn.AllowMove = false;
			this.ColumnTypeGC.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.ColumnTypeGC.OptionsColumn.ReadOnly = true;
			this.ColumnTypeGC.OptionsFilter.AllowFilter = false;
			this.ColumnTypeGC.Visible = true;
			this.ColumnTypeGC.VisibleIndex = 2;
			this.ColumnTypeGC.Width = 87;
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.labelControl4);
			this.groupControl2.Controls.Add(this.ColumnColorBT);
			this.groupControl2.Controls.Add(this.NameTB);
			this.groupControl2.Controls.Add(this.labelControl2);
			this.groupControl2.Controls.Add(this.WidthNUD);
			this.groupControl2.Controls.Add(this.labelControl6);
			this.groupControl2.Controls.Add(this.ColumnTypeCB);
			this.groupControl2.Controls.Add(this.labelControl7);
			this.groupControl2.Controls.Add(this.TextColorBT);
			this.groupControl2.Controls.Add(this.labelControl3);
			this.groupControl2.Controls.Add(this.DataTypeCB);
			this.groupControl2.Controls.Add(this.DotSiteNUD);
			this.groupControl2.Controls.Add(this.labelControl1);
			this.groupControl2.Controls.Add(this.labelControl5);
			this.groupControl2.Controls.Add(this.labelControl8);
			this.groupControl2.Controls.Add(this.DataIndexNUD);
			this.groupControl2.Controls.Add(this.DateCB);
			this.groupControl2.Controls.Add(this.TimeCB);
			this.groupControl2.Location = new System.Drawing.Point(304, 32);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(440, 184);
			this.groupControl2.TabIndex = 70;
			this.groupControl2.Text = "groupControl2";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(16, 32);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(88, 24);
			this.labelControl4.TabIndex = 19;
			this.labelControl4.Text = "Title Name";
			// 
			// ColumnColorBT
			// 
			this.ColumnColorBT.Location = new System.Drawing.Point(104, 152);
			this.ColumnColorBT.Name = "ColumnColorBT";
			this.ColumnColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.ColumnColorBT.Size = new System.Drawing.Size(104, 21);
			this.ColumnColorBT.TabIndex = 63;
			this.ColumnColorBT.OnColorChanged += new System.EventHandler(this.ColumnColorBT_OnColorChanged);
			// 
			// NameTB
			// 
			this.NameTB.Location = new System.Drawing.Point(104, 32);
			this.NameTB.Name = "NameTB";
			this.NameTB.Size = new System.Drawing.Size(104, 20);
			this.NameTB.TabIndex = 65;
			this.NameTB.TextChanged += new System.EventHandler(this.NameTB_TextChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(224, 72);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(88, 24);
			this.labelControl2.TabIndex = 14;
			this.labelControl2.Text = "Date Format";
			// 
			// WidthNUD
			// 
			this.WidthNUD.EditValue = new decimal(new int[] {
																0,
																0,
																0,
																0});
			this.WidthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.WidthNUD.Location = new System.Drawing.Point(104, 72);
			this.WidthNUD.Name = "WidthNUD";
			this.WidthNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.WidthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.WidthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.WidthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.WidthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.WidthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.WidthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton()});
			this.WidthNUD.Properties.IsFloatValue = false;
			this.WidthNUD.Properties.Mask.EditMask = "N00";
			this.WidthNUD.Properties.MaxValue = new decimal(new int[] {
																		  9999,
																		  0,
																		  0,
																		  0});
			this.WidthNUD.Size = new System.Drawing.Size(104, 20);
			this.WidthNUD.TabIndex = 18;
			this.WidthNUD.ValueChanged += new System.EventHandler(this.WidthNUD_ValueChanged);
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl6.Location = new System.Drawing.Point(16, 152);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(88, 24);
			this.labelControl6.TabIndex = 64;
			this.labelControl6.Text = "Column Color";
			// 
			// ColumnTypeCB
			// 
			this.ColumnTypeCB.Location = new System.Drawing.Point(320, 32);
			this.ColumnTypeCB.Name = "ColumnTypeCB";
			this.ColumnTypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ColumnTypeCB.Properties.Items.AddRange(new object[] {
																		 "Date",
																		 "Time",
																		 "Data Sampling"});
			this.ColumnTypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.ColumnTypeCB.Size = new System.Drawing.Size(104, 20);
			this.ColumnTypeCB.TabIndex = 13;
			this.ColumnTypeCB.SelectedValueChanged += new System.EventHandler(this.ColumnTypeCB_SelectedValueChanged);
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseTextOptions = true;
			this.labelControl7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl7.Location = new System.Drawing.Point(224, 112);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(88, 24);
			this.labelControl7.TabIndex = 66;
			this.labelControl7.Text = "Data Format";
			// 
			// TextColorBT
			// 
			this.TextColorBT.Location = new System.Drawing.Point(104, 112);
			this.TextColorBT.Name = "TextColorBT";
			this.TextColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.TextColorBT.Size = new System.Drawing.Size(104, 21);
			this.TextColorBT.TabIndex = 62;
			this.TextColorBT.OnColorChanged += new System.EventHandler(this.TextColorBT_OnColorChanged);
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(16, 72);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(88, 24);
			this.labelControl3.TabIndex = 17;
			this.labelControl3.Text = "Column Width";
			// 
			// DataTypeCB
			// 
			this.DataTypeCB.Location = new System.Drawing.Point(320, 112);
			this.DataTypeCB.Name = "DataTypeCB";
			this.DataTypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.DataTypeCB.Properties.Items.AddRange(new object[] {
																	   "十進制",
																	   "十六進制",
																	   "BCD"});
			this.DataTypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.DataTypeCB.Size = new System.Drawing.Size(104, 20);
			this.DataTypeCB.TabIndex = 68;
			this.DataTypeCB.SelectedValueChanged += new System.EventHandler(this.DataTypeCB_SelectedValueChanged);
			// 
			// DotSiteNUD
			// 
			this.DotSiteNUD.EditValue = new decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.DotSiteNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.DotSiteNUD.Location = new System.Drawing.Point(320, 152);
			this.DotSiteNUD.Name = "DotSiteNUD";
			this.DotSiteNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.DotSiteNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotSiteNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.DotSiteNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotSiteNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.DotSiteNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DotSiteNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DotSiteNUD.Properties.IsFloatValue = false;
			this.DotSiteNUD.Properties.Mask.EditMask = "N00";
			this.DotSiteNUD.Properties.MaxValue = new decimal(new int[] {
																			8,
																			0,
																			0,
																			0});
			this.DotSiteNUD.Size = new System.Drawing.Size(104, 20);
			this.DotSiteNUD.TabIndex = 69;
			this.DotSiteNUD.ValueChanged += new System.EventHandler(this.DotSiteNUD_ValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(224, 32);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(88, 24);
			this.labelControl1.TabIndex = 12;
			this.labelControl1.Text = "Column Format";
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(16, 112);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(88, 24);
			this.labelControl5.TabIndex = 20;
			this.labelControl5.Text = "Text Color";
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseTextOptions = true;
			this.labelControl8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl8.Location = new System.Drawing.Point(224, 152);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(88, 24);
			this.labelControl8.TabIndex = 67;
			this.labelControl8.Text = "Fractional Digits";
			// 
			// DataIndexNUD
			// 
			this.DataIndexNUD.EditValue = new decimal(new int[] {
																	0,
																	0,
																	0,
																	0});
			this.DataIndexNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.DataIndexNUD.Location = new System.Drawing.Point(320, 72);
			this.DataIndexNUD.Name = "DataIndexNUD";
			this.DataIndexNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.DataIndexNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DataIndexNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.DataIndexNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DataIndexNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.DataIndexNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.DataIndexNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton()});
			this.DataIndexNUD.Properties.IsFloatValue = false;
			this.DataIndexNUD.Properties.Mask.EditMask = "N00";
			this.DataIndexNUD.Size = new System.Drawing.Size(104, 20);
			this.DataIndexNUD.TabIndex = 16;
			this.DataIndexNUD.ValueChanged += new System.EventHandler(this.DataIndexNUD_ValueChanged);
			// 
			// DateCB
			// 
			this.DateCB.Location = new System.Drawing.Point(320, 72);
			this.DateCB.Name = "DateCB";
			this.DateCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.DateCB.Properties.Items.AddRange(new object[] {
																   "yyyy/mm/dd",
																   "mm/dd/yyyy",
																   "dd/mm/yyyy"});
			this.DateCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.DateCB.Size = new System.Drawing.Size(104, 20);
			this.DateCB.TabIndex = 15;
			this.DateCB.SelectedValueChanged += new System.EventHandler(this.DateCB_SelectedValueChanged);
			// 
			// TimeCB
			// 
			this.TimeCB.Location = new System.Drawing.Point(320, 72);
			this.TimeCB.Name = "TimeCB";
			this.TimeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.TimeCB.Properties.Items.AddRange(new object[] {
																   "hh:nn:ss",
																   "hh:nn",
																   "nn:ss"});
			this.TimeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.TimeCB.Size = new System.Drawing.Size(104, 20);
			this.TimeCB.TabIndex = 70;
			this.TimeCB.SelectedValueChanged += new System.EventHandler(this.TimeCB_SelectedValueChanged);
			// 
			// Down_button
			// 
			this.Down_button.Location = new System.Drawing.Point(232, 32);
			this.Down_button.Name = "Down_button";
			this.Down_button.Size = new System.Drawing.Size(56, 23);
			this.Down_button.TabIndex = 11;
			this.Down_button.Text = "Down";
			this.Down_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Down_button_MouseDown);
			// 
			// Up_button
			// 
			this.Up_button.Location = new System.Drawing.Point(160, 32);
			this.Up_button.Name = "Up_button";
			this.Up_button.Size = new System.Drawing.Size(56, 23);
			this.Up_button.TabIndex = 10;
			this.Up_button.Text = "Up";
			this.Up_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Up_button_MouseDown);
			// 
			// DelLine_button
			// 
			this.DelLine_button.Location = new System.Drawing.Point(88, 32);
			this.DelLine_button.Name = "DelLine_button";
			this.DelLine_button.Size = new System.Drawing.Size(56, 23);
			this.DelLine_button.TabIndex = 9;
			this.DelLine_button.Text = "Delete";
			this.DelLine_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DelLine_button_MouseDown);
			// 
			// AddNewLine_button
			// 
			this.AddNewLine_button.Location = new System.Drawing.Point(16, 32);
			this.AddNewLine_button.Name = "AddNewLine_button";
			this.AddNewLine_button.Size = new System.Drawing.Size(56, 23);
			this.AddNewLine_button.TabIndex = 8;
			this.AddNewLine_button.Text = "Add";
			this.AddNewLine_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AddNewLine_button_MouseDown);
			// 
			// View_SamplingColumn
			// 
			this.Controls.Add(this.groupControl1);
			this.Name = "View_SamplingColumn";
			this.Size = new System.Drawing.Size(776, 248);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NameTB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ColumnTypeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTypeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DotSiteNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataIndexNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TimeCB.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        public BaseComponent Component
        {
            get { return _Component; }
        }
        public IDesignSurface ds
        {
            get { return _ds; }
        }
		public void UpdateData()
		{
			// Detaching the component first makes every value-change handler return early while
			// the editors are refilled. This keeps the reload from writing values back or marking
			// the project unsaved; the component is restored afterwards.
			BaseComponent component = _Component;
			_Component = null;
			UpdateData(component);
			_Component = component;
		}
		/// <summary>
		/// Only stores references and subscribes to language changes; the rows are loaded later by
		/// UpdateData() or RedrawAllContent. A missing designer host falls back to language slot 0.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
            _ds = ds;
			if (_Component != source)
				_Component = source;

            if (_Component.DesignerHost != null)
                _LangIndex = _Component.DesignerHost.Project.LangIndex;
            else
                _LangIndex = 0;

            if (_Component.DesignerHost != null)
                _Component.DesignerHost.Project.LanguageChanged += new EventHandler(Project_LanguageChanged);
		}
		private void UpdateData(BaseComponent source)
		{
			if (source == null)
				return;
			// The source is treated as an SF_DataSamplingView; its sampling tag bounds the data
			// index editor before the rows are rebuilt.
			SF_DataSamplingView citem = source as SF_DataSamplingView;
            if (source.DesignerHost != null)
            {
                _LangIndex = source.DesignerHost.Project.LangIndex;
                _manager.SetLangIndex = this._LangIndex;
            }
            SetDataIndexRange(citem.PropDataSampling.SamplingTag);
            RefreashData(citem.PropDataSampling.ColumnStructure);
		}
		private void SetGridSource()
		{
            // Binds the three visible grid columns to the manager's column names 1 to 3, then
            // points the grid at the manager's data set and table.
            SerialGC.FieldName = _manager.GetColumnName(1);
            TitleNameGC.FieldName = _manager.GetColumnName(2);
            ColumnTypeGC.FieldName = _manager.GetColumnName(3);
			gridControl1.DataSource = _manager.GetDataSet;
			gridControl1.DataMember = _manager.GetTableName;
		}
        /// <summary>
        /// 依據資訊擷取管理員取得目前所選取之資訊擷取索引的設定,
        /// 並由擷取設定結構中找出要求尾的變數,
        /// 再由變數管理員取得變數結構,
        /// 用以計算擷取資訊的最大允許長度,
        /// 用以提示使用者之要求。
        /// </summary>
        /// <param name="SamplingIndex">資訊擷取索引</param>
        private void SetDataIndexRange(Guid SamplingIndex)
        {
            // Both managers are taken from the current project rather than from the component's
            // own designer host.
            DataSamplingManager samplmanager = (DataSamplingManager)Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject.GetManager("DataSamplingManager");
            VariableManager varimanager = (VariableManager)Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject.GetManager("VariableManager");
            SamplingStructure samplstru = samplmanager.GetSampling(SamplingIndex);
            if (samplstru == null)
            {
                // With no sampling found, the range collapses to 0..0, so any data index shown is
                // forced to 0.
                this.DataIndexNUD.Properties.MaxValue = 0;
                this.DataIndexNUD.Properties.MinValue = 0;
                return;
            }
            Variable varistru = varimanager.GetVariable(samplstru.ReadTag);
            if (varistru != null)
            {
                // Indexes are zero-based within the read variable. For example, a variable of
                // Length 10 allows 0 to 9.
                this.DataIndexNUD.Properties.MaxValue = varistru.Length-1;
                this.DataIndexNUD.Properties.MinValue = 0;
            }
            else
            {
                this.DataIndexNUD.Properties.MaxValue = 0;
                this.DataIndexNUD.Properties.MinValue = 0;
            }
        }
		private void RefreashData(ArrayList ActiveArray)
		{
            // Rebuilds the grid from scratch, numbering rows 1, 2, 3 in list order. The detail
            // panel is then collapsed because no row is selected after the rebuild.
            _manager.ClearTableRow();
            int rowindex = 1;
            foreach (SamplingColumnStructure structure in ActiveArray)
			{
                _manager.AddData(structure, rowindex);
                rowindex++;
			}
			SetMainGroupSize(false);
		}
		private void ClickRowActive(ArrayList CompareArray)
		{
            SetMainGroupSize(true);
			// The grid row and the model entry are matched by comparing the row's "Index" text
			// with the structure's Guid text.
			DataRow CurrentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			SamplingColumnStructure CurrentSelect = null;
			if (CurrentRow == null)
				return;
            foreach (SamplingColumnStructure structure in CompareArray)
			{
				if (structure.Index.ToString() == (string)CurrentRow["Index"])
				{
					CurrentSelect = structure;
					break;
				}
			}
			if (CurrentSelect != null)
			{
                // The Tag must be set before SetElementData. Filling the editors raises their
                // change events, and those handlers read the target structure from this Tag.
                this.groupControl2.Tag = CurrentSelect;
				SetElementData(CurrentSelect);
			}
			else
			{
                this.groupControl2.Enabled = false;
                this.groupControl2.Tag = null;
			}
            // The group title uses the 1-based row number, so focused handle 0 shows as 1 in the
            // "DataGroup" format.
            string Name = String.Format(_rm.GetString("DataGroup"), gridView1.FocusedRowHandle + 1);
			groupControl2.Text = Name;
		}
		private void SetMainGroupSize(Boolean IsHaveSelect)
		{
			// groupControl2 sits at x = 304. A width of 304 therefore clips the detail panel out
			// of view, while 760 shows it.
			if (IsHaveSelect)
                groupControl1.Size = new Size(760,232);
			else
                groupControl1.Size = new Size(304,232);
		}
		private void SetElementData(SamplingColumnStructure source)
		{
			this.NameTB.Text = source.TitleRow.Text[_LangIndex];
			// Each assignment below fires the matching editor's change handler, which writes the
			// same value back into the structure.
			this.WidthNUD.Value = (decimal)source.FieldWidth;
			this.TextColorBT.SelectColor = source.ColumnColor.ForeColor;
			this.ColumnColorBT.SelectColor = source.ColumnColor.BackColor;
			// The combo index is cast directly to and from ColumnType, so the item order Date,
			// Time, Data Sampling must match the enum order.
			this.ColumnTypeCB.SelectedIndex = (Int32)source.FieldType;
			this.DataTypeCB.SelectedIndex = (int)source.DataFormat;
			// Fractional digits are clamped to the editor's maximum of 8 before display.
			if (source.DotSite > DotSiteNUD.Properties.MaxValue)
				this.DotSiteNUD.Value = DotSiteNUD.Properties.MaxValue;
			else
				this.DotSiteNUD.Value = source.DotSite;
			switch (source.FieldType)
			{
				case ColumnType.Date:
					// Date and time formats are stored 1-based while the combos are 0-based. For
					// example, DateFormat 1 selects item 0, and the handlers add 1 back.
					this.DateCB.SelectedIndex = (int)source.DateFormat-1;
					this.TimeCB.SelectedIndex = 0;
                    this.DataIndexNUD.Value = 0;
					break;
				case ColumnType.Time:
					this.DateCB.SelectedIndex = 0;
					this.TimeCB.SelectedIndex = (int)source.TimeFormat-1;
                    this.DataIndexNUD.Value = 0;
					break;
				case ColumnType.DataSampling:
					this.DateCB.SelectedIndex = 0;
					this.TimeCB.SelectedIndex = 0;
					// The stored index is clamped into the range set by SetDataIndexRange before
					// display.
					this.DataIndexNUD.Value = CompareDataIndexRange(System.Convert.ToDecimal(source.DataIndex));
					break;
				default:
					break;
			}
		}
        private int CompareDataIndexRange(decimal DataIndexValue)
        {
            // Clamps into the editor's current bounds. For example, with a range of 0..9, a value
            // of 12 returns 9 and -1 returns 0.
            if (DataIndexValue > this.DataIndexNUD.Properties.MaxValue)
                return System.Convert.ToInt32(this.DataIndexNUD.Properties.MaxValue);
            if (DataIndexValue < this.DataIndexNUD.Properties.MinValue)
                return System.Convert.ToInt32(this.DataIndexNUD.Properties.MinValue);
            return System.Convert.ToInt32(DataIndexValue);
        }
		private void DecideColumnTypeElementShow(Int32 ColumnTypeIndex)
		{
			// DateCB, TimeCB and DataIndexNUD share one position, so each case shows exactly one
			// of them and relabels labelControl2 to match. Data format and fractional digits are
			// enabled only for the data-sampling type.
			switch (ColumnTypeIndex)
			{
				case 0://Date
					this.labelControl2.Text = _rm.GetString("DateFormat");
					DateCB.Visible = true;
					TimeCB.Visible = false;
					DataIndexNUD.Visible = false;
					this.labelControl7.Enabled = false;
					this.labelControl8.Enabled = false;
					this.DataTypeCB.Enabled = false;
					this.DotSiteNUD.Enabled = false;
					break;
				case 1://Time
					this.labelControl2.Text = _rm.GetString("TimeFormat");
					DateCB.Visible = false;
					TimeCB.Visible = true;
					DataIndexNUD.Visible = false;
					this.labelControl7.Enabled = false;
					this.labelControl8.Enabled = false;
					this.DataTypeCB.Enabled = false;
					this.DotSiteNUD.Enabled = false;
					break;
				case 2://DataSampling
					this.labelControl2.Text = _rm.GetString("DataIndex");
					DateCB.Visible = false;
					TimeCB.Visible = false;
					DataIndexNUD.Visible = true;
					this.labelControl7.Enabled = true;
					this.labelControl8.Enabled = true;
					this.DataTypeCB.Enabled = true;
					this.DotSiteNUD.Enabled = true;
					break;
				default:
					break;
			}	
		}
		private SamplingColumnStructure GetData(ArrayList CompareArray, Guid SelectIndex)
		{
			// Returns the entry whose Guid text matches, or null if there is none.
			foreach (SamplingColumnStructure structure in CompareArray)
			{
				if (structure.Index.ToString() == SelectIndex.ToString())
					return structure;
			}
			return null;
		}
		private ArrayList UpdateData(ArrayList CompareArray, SamplingColumnStructure source)
		{
			// Replaces the first entry with the same Guid at its existing position. The list is
			// returned unchanged if no entry matches.
			int count = 0;
			foreach (SamplingColumnStructure structure in CompareArray)
			{
				if (structure.Index.ToString() == source.Index.ToString())
				{
					CompareArray[count] = source;
					break;
				}
				count++;
			}
			return CompareArray;
		}
		private ArrayList DeleteData(ArrayList CompareArray, Guid DeleteIndex)
		{
			// Removes only the first entry with the given Guid; the loop stops right after
			// RemoveAt, so enumeration does not continue over the changed list.
			int count = 0;
			foreach (SamplingColumnStructure structure in CompareArray)
			{
				if (structure.Index.ToString() == DeleteIndex.ToString())
				{
					CompareArray.RemoveAt(count);
					break;
				}
				count++;
			}
			return CompareArray;
		}
		private ArrayList UpDownActive(ArrayList CompareArray, ActiveButtom buttom)
		{
			// Moves the focused row's entry one place. For example, moving B down in [A,B,C]
			// removes it, giving [A,C], then inserts at 2, giving [A,C,B].
			DataRow CurrentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			Guid CurrentIndex = new Guid((string)CurrentRow["Index"]);
            for (int i = 0; i < CompareArray.Count; i++)
			{
                SamplingColumnStructure structure = (SamplingColumnStructure)CompareArray[i];
				if (structure.Index.ToString() == CurrentIndex.ToString())
				{
                    // At the first or last position nothing moves, and the method returns before
                    // the grid rows are rewritten.
                    if (buttom == ActiveButtom.Down && i + 1 >= CompareArray.Count)
						return CompareArray;
                    else if (buttom == ActiveButtom.Up && i - 1 < 0)
						return CompareArray;
					CompareArray.Remove(structure);
					if (buttom == ActiveButtom.Down)
						CompareArray.Insert(i+1,structure);
					else
						CompareArray.Insert(i-1,structure);
					break;
				}
			}
			// Every row is rewritten with its new 1-based serial, so the serial-sorted grid shows
			// the new order.
			int rowindex = 1;
			foreach (SamplingColumnStructure structure in CompareArray)
			{
				_manager.UpdataData(structure, rowindex);
				rowindex++;
			}
            // Refocuses the selected row so the focus follows the moved entry.
            gridView1.FocusedRowHandle = gridView1.GetSelectedRows()[0];
			return CompareArray;
		}
		private void SetComboBoxItem(ComboBoxEdit ComboBox, string SelectText)
		{
			// Replaces each item with the resource "<prefix><i>", such as "ColumnType0", and keeps
			// the selected position across the replacement.
			int OriginalIndex = ComboBox.SelectedIndex;
			for (int i = 0; i < ComboBox.Properties.Items.Count; i++)
			{
				string Text = SelectText + i.ToString();
				ComboBox.Properties.Items[i] = _rm.GetString(Text);
			}
			ComboBox.SelectedIndex = OriginalIndex;
		}
        private string GetNewTagText(ArrayList CompareArray)
        {
            // Returns the first "Tag<n>" from n = 0 that no data-sampling column uses as its title
            // in the current language. For example, if Tag0 and Tag1 exist, it returns Tag2.
            string CompareText = "Tag";
            int Start = 0;
            bool Flage = false;
            while (true)
            {
                string NewText = CompareText + Start.ToString();
                foreach (SamplingColumnStructure structure in CompareArray)
                {
                    if (structure.FieldType == ColumnType.DataSampling)
                    {
                        if (structure.TitleRow.Text[_LangIndex] == NewText)
                        {
                            Flage = true;
                            break;
                        }
                    }
                }
                if (Flage)
                {
                    Flage = false;
                    Start++;
                }
                else
                {
                    return NewText;
                }
            }
        }
		#region Event
        private void AddNewLine_button_MouseDown(object sender, MouseEventArgs e)
        {
            if (_Component == null)
                return;
            #region New
            // A new column gets a fresh Guid, a unique default title, width 50, and white text on
            // black. It is appended to both the model and the grid, with serial RowCount+1.
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = new SamplingColumnStructure();
            structure.Index = Guid.NewGuid();
            structure.TitleRow.Text[_LangIndex] = GetNewTagText(data.PropDataSampling.ColumnStructure);
            structure.FieldWidth = 50;
            structure.ColumnColor.BackColor = Color.Black;
            structure.ColumnColor.ForeColor = Color.White;
            data.PropDataSampling.ColumnStructure.Add(structure);
            _manager.AddData(structure, this.gridView1.RowCount+1);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
			#endregion
        }
        private void DelLine_button_MouseDown(object sender, MouseEventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            // Entries are removed from the model by the Guid of each selected row before the grid
            // rows themselves are deleted.
            int[] selectarray = gridView1.GetSelectedRows();
            foreach (int i in selectarray)
            {
                DataRow row = gridView1.GetDataRow(i);
                DeleteData(data.PropDataSampling.ColumnStructure, new Guid((string)row["Index"]));
			}
			// Consumed by the SelectionChanged that DeleteSelectedRows raises.
			this._DeleteFlage = true;
            gridView1.DeleteSelectedRows();
            // Closes the gaps left in the serial numbers by the deleted rows.
            _manager.RefreashSerialNo();
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        private void Up_button_MouseDown(object sender, MouseEventArgs e)
        {
            // Moving requires exactly one selected row.
            if (_Component == null || gridView1.GetSelectedRows().Length != 1)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            data.PropDataSampling.ColumnStructure = UpDownActive(data.PropDataSampling.ColumnStructure, ActiveButtom.Up);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        private void Down_button_MouseDown(object sender, MouseEventArgs e)
        {
            if (_Component == null || gridView1.GetSelectedRows().Length != 1)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            data.PropDataSampling.ColumnStructure = UpDownActive(data.PropDataSampling.ColumnStructure, ActiveButtom.Down);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			// The flag and a missing component both skip the reload; the flag is cleared so only
			// one event is swallowed.
			if (this._DeleteFlage || _Component == null)
			{
				this._DeleteFlage = false;
                return;
			}
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            ClickRowActive(data.PropDataSampling.ColumnStructure);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void gridView1_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
       		// Only the first column, the serial number, is custom-sorted. It compares as integers,
       		// so 10 sorts after 9 rather than before 2.
       		if (e.Column.AbsoluteIndex != 0)
				return;
            e.Handled = true;
			e.Result = (Convert.ToInt32(e.Value1) > Convert.ToInt32(e.Value2)) ? 1 : -1;
		}
        private void gridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            // Empties the row context menu. Removal runs from the end so each RemoveAt leaves the
            // indexes still to be visited unchanged.
            if (e.MenuType == GridMenuType.Row)
            {
                for (int i = ((DXSubMenuItem)e.Menu).Items.Count - 1; i >= 0; i--)
                {
                    if (((DXSubMenuItem)e.Menu).Items[i] != null)
                    {
                        ((DXSubMenuItem)e.Menu).Items.RemoveAt(i);
                    }
                }
            }
        }

		private void gridControl1_Click(object sender, System.EventArgs e)
		{
			// Hit-tests the position saved in MouseDown; clicks outside a data row are ignored.
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitinfo = gridView1.CalcHitInfo(_mousesite);
			if (!hitinfo.InRow)
				return;
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            ClickRowActive(data.PropDataSampling.ColumnStructure);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void gridControl1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this._mousesite = new Point(e.X, e.Y);
		}
		
		private void NameTB_TextChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            // Writes to the structure held in the detail panel's Tag, which ClickRowActive set for
            // the selected row.
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            structure.TitleRow.Text[_LangIndex] = this.NameTB.Text;
            // The manager row is refreshed because the title is shown in the grid.
            this._manager.UpdataData(structure);
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

		private void WidthNUD_ValueChanged(object sender, System.EventArgs e)
		{
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            // The editor allows whole numbers from 0 to 9999.
            structure.FieldWidth = System.Convert.ToInt32(this.WidthNUD.Value);
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void TextColorBT_OnColorChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            // The picked color is converted to the component's color type, and the button is reset
            // to the stored result so it shows the color actually kept.
            structure.ColumnColor.ForeColor = ImageProcess.ColorConvert(this.TextColorBT.SelectColor, this._Component.ColorType);
            this.TextColorBT.SelectColor = structure.ColumnColor.ForeColor;
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void ColumnColorBT_OnColorChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            structure.ColumnColor.BackColor = ImageProcess.ColorConvert(this.ColumnColorBT.SelectColor, this._Component.ColorType);
            this.ColumnColorBT.SelectColor = structure.ColumnColor.BackColor;
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void ColumnTypeCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Visibility is switched before the null check, so the editor layout follows the combo
			// even while no component is attached.
			DecideColumnTypeElementShow(this.ColumnTypeCB.SelectedIndex);
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            structure.FieldType = (ColumnType)this.ColumnTypeCB.SelectedIndex;
            // The grid row is refreshed because the column type is one of the visible grid
            // columns.
            this._manager.UpdataData(structure);
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void DateCB_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            // Converts the 0-based combo position to the 1-based stored format.
            structure.DateFormat = (DateType)(this.DateCB.SelectedIndex+1);
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void TimeCB_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            structure.TimeFormat = (TimeType)(this.TimeCB.SelectedIndex+1);
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void DataIndexNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            // Re-clamps typed input to the range taken from the sampling variable before storing
            // it.
            DataIndexNUD.Value = CompareDataIndexRange(DataIndexNUD.Value);
			structure.DataIndex = System.Convert.ToInt32(this.DataIndexNUD.Value);
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void DataTypeCB_SelectedValueChanged(object sender, System.EventArgs e)
		{
            // Fractional digits apply only to decimal data in a data-sampling column.
            if (DataTypeCB.SelectedIndex == (int)DataType.DEC && ColumnTypeCB.SelectedIndex == (int)ColumnType.DataSampling)
			{
				this.labelControl8.Enabled = true;
				this.DotSiteNUD.Enabled = true;
			}
			else
			{
				this.labelControl8.Enabled = false;
				this.DotSiteNUD.Enabled = false;
			}
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            structure.DataFormat = (DataType)this.DataTypeCB.SelectedIndex;
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
		private void DotSiteNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            SamplingColumnStructure structure = (SamplingColumnStructure)this.groupControl2.Tag;
            structure.DotSite = System.Convert.ToInt32(this.DotSiteNUD.Value);
            UpdateData(data.PropDataSampling.ColumnStructure, structure);
            this._ds.RedrawContent(true);
            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
		}
        private void Project_LanguageChanged(object sender, EventArgs e)
        {
            // Reloads the rows so titles are shown from the new language slot.
            this.UpdateData();
        }
		#endregion
		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			IPropertyService PropertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resourceRef;
			// The resource base name is the prefix plus the current UI language.
			resourceRef = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			_rm = new ResourceManager(resourceRef, this.GetType().Assembly);
			groupControl1.Text = _rm.GetString("Column");
			AddNewLine_button.Text = _rm.GetString("Add");
            DelLine_button.Text = _rm.GetString("Delete");
            Up_button.Text = _rm.GetString("Up");
            Down_button.Text = _rm.GetString("Down");
			string Name = String.Format(_rm.GetString("DataGroup"), gridView1.FocusedRowHandle + 1);
			groupControl2.Text = Name;
			labelControl4.Text = _rm.GetString("GridColumn1");
			labelControl3.Text = _rm.GetString("Width");
			labelControl5.Text = _rm.GetString("TitleTextColor");
			labelControl6.Text = _rm.GetString("ColumnColor");
			labelControl1.Text = _rm.GetString("GridColumn2");
			labelControl7.Text = _rm.GetString("DataFormat");
			labelControl8.Text = _rm.GetString("DotSite");
			int count = 0;
			// Grid captions come from "GridColumn0", "GridColumn1" and so on, in column order.
			foreach (GridColumn column in gridView1.Columns)
			{
				string Text = "GridColumn" + count.ToString();
				column.Caption = _rm.GetString(Text);
				count++;
			}
			SetComboBoxItem(ColumnTypeCB, "ColumnType");
			SetComboBoxItem(DataTypeCB, "DataType");
            // Lets the manager relocalize the text held in its table.
            _manager.RedrawAllContent(_rm);
            if (_Component == null)
                return;
            SF_DataSamplingView data = _Component as SF_DataSamplingView;
            // RefreashData clears the table, so the focused row is saved and then restored and
            // selected afterwards.
            int SelectedIndex = gridView1.FocusedRowHandle;
            RefreashData(data.PropDataSampling.ColumnStructure);
            gridView1.FocusedRowHandle = SelectedIndex;
            gridView1.SelectRow(SelectedIndex);
		}
		#endregion
    }
}
