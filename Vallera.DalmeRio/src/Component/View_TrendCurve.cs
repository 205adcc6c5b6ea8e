/*
 * Edits the curve list of an SF_TrendGraph component inside a designer property panel. DataSource
 * stores the design surface and fetches the sampling and variable managers from its project.
 * UpdateData then fills the list view with one row per curve, each row's Tag holding its
 * CurveStructure, and shows either the variable picker or the index spinner depending on chart
 * style. Selecting exactly one row records its position in _index and loads that curve into the
 * editors. Each editor's change handler writes its field back into Curves[_index], redraws the
 * surface and marks the project unsaved. Add and delete buttons grow or shrink the curve list and
 * keep preview points offset from the first curve, and RedrawAllContent reloads captions from a
 * resource set chosen by UI language.
 */
namespace Vallera.DalmeRio.Component
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D; 
	using System.Windows.Forms; 
	using System.Resources;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using Vallera.DalmeRio;
	using Vallera.DalmeRio.Design;
	using Vallera.DalmeRio.UI;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Project.F7000;

	/// <summary>
	/// TrendCurve
	/// </summary>
	public class View_TrendCurve : XtraUserControl, IAttributePanel, IRedrawAllContent
	{
		#region Private Data

		private GroupControl CurveGB;
		private SimpleButton AddNewLine_button;
		private SimpleButton DelLine_button;
		private ListViewEx listViewEx1;
		private PanelControl CurveSetPanel;
		private LabelControl TagLB;
		private VarComboBox TagVarCB;
		private GroupControl LineGB;
		private LabelControl label1;
		private LabelControl TypeLB;
		private LabelControl label11;
		private LabelControl label12;
		private ImageComboBoxEdit ChartStyleCB;
		private ImageComboBoxEdit TypeCB;
		private SpinEdit ThicknessNUD;
		private ColorButtonEx LineColorCB;
		private GroupControl PointGB;
		private LabelControl StyleLB;
		private LabelControl label13;
		private LabelControl label14;
		private LabelControl label16;
		private ImageComboBoxEdit PointStyleCB;
		private SpinEdit WidthNUD;
		private SpinEdit HeigthNUD;
		private ColorButtonEx PointColor;
		private SpinEdit IndexNUD;
		private ImageList  imageList1;  
		private ImageList  imageList2;
		private ColumnHeader DeleteCH;
		private ColumnHeader SerialNoCH; 
		private LabelControl IndexLB;
		private PanelControl PointPanel;

		/// <summary>
		/// Base name of the caption resources; RedrawAllContent appends the current UI language to
		/// it.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TrendGraph.Resource.";
		/// <summary>
		/// Graph being edited; every handler returns at once while this is null, which UpdateData()
		/// uses to silence them.
		/// </summary>
		private BaseComponent _Component;
		private IDesignSurface _ds;
		/// <summary>
		/// Position in Curves of the selected curve, or -1 when none is selected; the combo
		/// handlers return on -1.
		/// </summary>
		private int _index;
		/// <summary>
		/// Fetched in DataSource and used only by VailIndex to find the sampling behind the trend
		/// tag.
		/// </summary>
		private DataSamplingManager _dsm;
		private VariableManager _vm; 
		/// <summary>
		/// First curve as captured by UpdateData; SetNewPoint derives every curve's preview points
		/// from it.
		/// </summary>
		private CurveStructure _origincurve;

		/// <summary>
		/// Count of filled point styles (combo items 1 to 7); it splits the style combo into filled
		/// and hollow halves.
		/// </summary>
		private const int PointStyleCount = 7;

		#endregion

		public View_TrendCurve()
		{
			//
			// Initial Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private IContainer components;

		/// <summary>
		/// Builds the control tree. PointStyleCB has 14 items: 0 is none, 1 to 7 are filled, 8 to
		/// 13 are hollow, with no hollow X. ChartStyleCB and TypeCB items are in the order their
		/// change handlers switch on. IndexNUD and TagVarCB share one location, and UpdateData
		/// shows only one of them. The spinner limits are 1 to 20 for point width and height and 1
		/// to 10 for thickness.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View_TrendCurve));
			this.CurveGB = new DevExpress.XtraEditors.GroupControl();
			this.CurveSetPanel = new DevExpress.XtraEditors.PanelControl();
			this.IndexLB = new DevExpress.XtraEditors.LabelControl();
			this.PointGB = new DevExpress.XtraEditors.GroupControl();
			this.PointStyleCB = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.PointPanel = new DevExpress.XtraEditors.PanelControl();
			this.PointColor = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.HeigthNUD = new DevExpress.XtraEditors.SpinEdit();
			this.WidthNUD = new DevExpress.XtraEditors.SpinEdit();
			this.label16 = new DevExpress.XtraEditors.LabelControl();
			this.label14 = new DevExpress.XtraEditors.LabelControl();
			this.label13 = new DevExpress.XtraEditors.LabelControl();
			this.StyleLB = new DevExpress.XtraEditors.LabelControl();
			this.LineGB = new DevExpress.XtraEditors.GroupControl();
			this.LineColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.ThicknessNUD = new DevExpress.XtraEditors.SpinEdit();
			this.TypeCB = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.ChartStyleCB = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.label12 = new DevExpress.XtraEditors.LabelControl();
			this.label11 = new DevExpress.XtraEditors.LabelControl();
			this.TypeLB = new DevExpress.XtraEditors.LabelControl();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.TagLB = new DevExpress.XtraEditors.LabelControl();
			this.IndexNUD = new DevExpress.XtraEditors.SpinEdit();
			this.TagVarCB = new Vallera.DalmeRio.VarComboBox();
			this.listViewEx1 = new Vallera.DalmeRio.UI.ListViewEx();
			this.DeleteCH = new System.Windows.Forms.ColumnHeader();
			this.SerialNoCH = new System.Windows.Forms.ColumnHeader();
			this.DelLine_button = new DevExpress.XtraEditors.SimpleButton();
			this.AddNewLine_button = new DevExpress.XtraEditors.SimpleButton();
		    ((System.ComponentModel.ISupportInitialize)(this.CurveGB)).BeginInit();
			this.CurveGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CurveSetPanel)).BeginInit();
			this.CurveSetPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PointGB)).BeginInit();
			this.PointGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PointStyleCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PointPanel)).BeginInit();
			this.PointPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeigthNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LineGB)).BeginInit();
			this.LineGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ThicknessNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TypeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChartStyleCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IndexNUD.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// CurveGB
			// 
			this.CurveGB.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.CurveSetPanel,
																				  this.listViewEx1,
																				  this.DelLine_button,
																				  this.AddNewLine_button});
			this.CurveGB.Location = new System.Drawing.Point(8, 8);
			this.CurveGB.Name = "CurveGB";
			this.CurveGB.Size = new System.Drawing.Size(568, 240);
			this.CurveGB.TabIndex = 15;
			this.CurveGB.Text = "曲線";
			// 
			// CurveSetPanel
			// 
			this.CurveSetPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.CurveSetPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.IndexLB,
																						this.PointGB,
																						this.LineGB,
																						this.TagLB,
																						this.IndexNUD,
																						this.TagVarCB});
			this.CurveSetPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.CurveSetPanel.Location = new System.Drawing.Point(126, 21);
			this.CurveSetPanel.Name = "CurveSetPanel";
			this.CurveSetPanel.Size = new System.Drawing.Size(440, 217);
			this.CurveSetPanel.TabIndex = 3;
			// 
			// IndexLB
			// 
			this.IndexLB.Appearance.Options.UseTextOptions = true;
			this.IndexLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.IndexLB.Location = new System.Drawing.Point(16, 21);
			this.IndexLB.Name = "IndexLB";
			this.IndexLB.Size = new System.Drawing.Size(47, 14);
			this.IndexLB.TabIndex = 22;
			this.IndexLB.Text = "Line Tag";
			// 
			// PointGB
			// 
			this.PointGB.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.PointStyleCB,
																				  this.PointPanel,
																				  this.StyleLB});
			this.PointGB.Location = new System.Drawing.Point(240, 48);
			this.PointGB.Name = "PointGB";
			this.PointGB.Size = new System.Drawing.Size(192, 160);
			this.PointGB.TabIndex = 20;
			this.PointGB.Text = "點設定";
			// 
			// PointStyleCB
			// 
			this.PointStyleCB.Location = new System.Drawing.Point(64, 24);
			this.PointStyleCB.Name = "PointStyleCB";
			this.PointStyleCB.Properties.AutoHeight = false;
			this.PointStyleCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.PointStyleCB.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("None", 0, -1),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實心圓形", 1, 0),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實心三角形", 2, 1),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實心正方形", 3, 2),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實心菱形", 4, 3),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實心倒三角形", 5, 4),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實心X符號", 6, 5),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實心蝴蝶結", 7, 6),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("透空圓形", 8, 7),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("透空三角形", 9, 8),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("透空正方形", 10, 9),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("透空菱形", 11, 10),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("透空倒三角形", 12, 11),
																													new DevExpress.XtraEditors.Controls.ImageComboBoxItem("透空蝴蝶結", 13, 12)});
			this.PointStyleCB.Properties.SmallImages = this.imageList2;
			this.PointStyleCB.Size = new System.Drawing.Size(112, 24);
			this.PointStyleCB.TabIndex = 4;
			this.PointStyleCB.SelectedIndexChanged += new System.EventHandler(this.PointStyleCB_SelectedIndexChanged);
			// 
			// imageList2
			// 
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList2.Images.SetKeyName(0, "");
			this.imageList2.Images.SetKeyName(1, "");
			this.imageList2.Images.SetKeyName(2, "");
			this.imageList2.Images.SetKeyName(3, "");
			this.imageList2.Images.SetKeyName(4, "");
			this.imageList2.Images.SetKeyName(5, "");
			this.imageList2.Images.SetKeyName(6, "");
			this.imageList2.Images.SetKeyName(7, "");
			this.imageList2.Images.SetKeyName(8, "");
			this.imageList2.Images.SetKeyName(9, "");
			this.imageList2.Images.SetKeyName(10, "");
			this.imageList2.Images.SetKeyName(11, "");
			this.imageList2.Images.SetKeyName(12, "");
			// 
			// PointPanel
			// 
			this.PointPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.PointPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.PointColor,
																					this.HeigthNUD,
																					this.WidthNUD,
																					this.label16,
																					this.label14,
																					this.label13});
			this.PointPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PointPanel.Location = new System.Drawing.Point(2, 54);
			this.PointPanel.Name = "PointPanel";
			this.PointPanel.Size = new System.Drawing.Size(188, 104);
			this.PointPanel.TabIndex = 3;
			// 
			// PointColor
			// 
			this.PointColor.Location = new System.Drawing.Point(62, 72);
			this.PointColor.Name = "PointColor";
			this.PointColor.SelectColor = System.Drawing.SystemColors.Control;
			this.PointColor.Size = new System.Drawing.Size(112, 24);
			this.PointColor.TabIndex = 17;
			this.PointColor.OnColorChanged += new System.EventHandler(this.PointColor_OnColorChange);
			// 
			// HeigthNUD
			// 
			this.HeigthNUD.EditValue = new decimal(1);
			this.HeigthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.HeigthNUD.Location = new System.Drawing.Point(62, 40);
			this.HeigthNUD.Name = "HeigthNUD";
			this.HeigthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.HeigthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.HeigthNUD.Properties.AutoHeight = false;
			this.HeigthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton()});
			this.HeigthNUD.Properties.Mask.EditMask = "d";
			this.HeigthNUD.Properties.MaxValue = new decimal(new int[] {
																		   20,
																		   0,
																		   0,
																		   0});
			this.HeigthNUD.Properties.MinValue = new decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			this.HeigthNUD.Properties.ValidateOnEnterKey = true;
			this.HeigthNUD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.HeigthNUD.Size = new System.Drawing.Size(112, 24);
			this.HeigthNUD.TabIndex = 7;
			this.HeigthNUD.ValueChanged += new System.EventHandler(this.HeigthNUD_ValueChanged);
			// 
			// WidthNUD
			// 
			this.WidthNUD.EditValue = new decimal(new int[] {
																1,
																0,
																0,
																0});
			this.WidthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.WidthNUD.Location = new System.Drawing.Point(62, 8);
			this.WidthNUD.Name = "WidthNUD";
			this.WidthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.WidthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.WidthNUD.Properties.AutoHeight = false;
			this.WidthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.WidthNUD.Properties.Mask.EditMask = "d";
			this.WidthNUD.Properties.MaxValue = new decimal(new int[] {
																		  20,
																		  0,
																		  0,
																		  0});
			this.WidthNUD.Properties.MinValue = new decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  0});
			this.WidthNUD.Properties.ValidateOnEnterKey = true;
			this.WidthNUD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.WidthNUD.Size = new System.Drawing.Size(112, 24);
			this.WidthNUD.TabIndex = 6;
			this.WidthNUD.ValueChanged += new System.EventHandler(this.WidthNUD_ValueChanged);
			// 
			// label16
			// 
			this.label16.Appearance.Options.UseTextOptions = true;
			this.label16.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label16.Location = new System.Drawing.Point(14, 77);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(27, 14);
			this.label16.TabIndex = 5;
			this.label16.Text = "Color";
			// 
			// label14
			// 
			this.label14.Appearance.Options.UseTextOptions = true;
			this.label14.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label14.Location = new System.Drawing.Point(14, 45);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(36, 14);
			this.label14.TabIndex = 4;
			this.label14.Text = "Heigth";
			// 
			// label13
			// 
			this.label13.Appearance.Options.UseTextOptions = true;
			this.label13.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label13.Location = new System.Drawing.Point(14, 13);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(33, 14);
			this.label13.TabIndex = 3;
			this.label13.Text = "Width";
			// 
			// StyleLB
			// 
			this.StyleLB.Appearance.Options.UseTextOptions = true;
			this.StyleLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.StyleLB.Location = new System.Drawing.Point(8, 29);
			this.StyleLB.Name = "StyleLB";
			this.StyleLB.Size = new System.Drawing.Size(27, 14);
			this.StyleLB.TabIndex = 2;
			this.StyleLB.Text = "Style";
			// 
			// LineGB
			// 
			this.LineGB.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.LineColorCB,
																				 this.ThicknessNUD,
																				 this.TypeCB,
																				 this.ChartStyleCB,
																				 this.label12,
																				 this.label11,
																				 this.TypeLB,
																				 this.label1});
			this.LineGB.Location = new System.Drawing.Point(8, 48);
			this.LineGB.Name = "LineGB";
			this.LineGB.Size = new System.Drawing.Size(224, 160);
			this.LineGB.TabIndex = 19;
			this.LineGB.Text = "線段設定";
			// 
			// LineColorCB
			// 
			this.LineColorCB.Location = new System.Drawing.Point(88, 128);
			this.LineColorCB.Name = "LineColorCB";
			this.LineColorCB.SelectColor = System.Drawing.SystemColors.Control;
			this.LineColorCB.Size = new System.Drawing.Size(120, 24);
			this.LineColorCB.TabIndex = 16;
			this.LineColorCB.OnColorChanged += new System.EventHandler(this.LineColorCB_OnColorChange);
			// 
			// ThicknessNUD
			// 
			this.ThicknessNUD.EditValue = new decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			this.ThicknessNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.ThicknessNUD.Location = new System.Drawing.Point(88, 96);
			this.ThicknessNUD.Name = "ThicknessNUD";
			this.ThicknessNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.ThicknessNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.ThicknessNUD.Properties.AutoHeight = false;
			this.ThicknessNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ThicknessNUD.Properties.Mask.EditMask = "d";
			this.ThicknessNUD.Properties.MaxValue = new decimal(new int[] {
																			  10,
																			  0,
																			  0,
																			  0});
			this.ThicknessNUD.Properties.MinValue = new decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.ThicknessNUD.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.ThicknessNUD.Size = new System.Drawing.Size(120, 24);
			this.ThicknessNUD.TabIndex = 7;
			this.ThicknessNUD.ValueChanged += new System.EventHandler(this.ThicknessNUD_ValueChanged);
			// 
			// TypeCB
			// 
			this.TypeCB.Location = new System.Drawing.Point(88, 64);
			this.TypeCB.Name = "TypeCB";
			this.TypeCB.Properties.AutoHeight = false;
			this.TypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																										   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.TypeCB.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																											  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("實線", 0, 0),
																											  new DevExpress.XtraEditors.Controls.ImageComboBoxItem("虛線", 1, 1)});
			this.TypeCB.Properties.SmallImages = this.imageList1;
			this.TypeCB.Size = new System.Drawing.Size(120, 24);
			this.TypeCB.TabIndex = 6;
			this.TypeCB.SelectedIndexChanged += new System.EventHandler(this.TypeCB_SelectedIndexChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// ChartStyleCB
			// 
			this.ChartStyleCB.Location = new System.Drawing.Point(88, 32);
			this.ChartStyleCB.Name = "ChartStyleCB";
			this.ChartStyleCB.Properties.AutoHeight = false;
			this.ChartStyleCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ChartStyleCB.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
																												 new DevExpress.XtraEditors.Controls.ImageComboBoxItem("曲線", 0, -1),
																												 new DevExpress.XtraEditors.Controls.ImageComboBoxItem("鋸齒線", 1, -1),
																												 new DevExpress.XtraEditors.Controls.ImageComboBoxItem("長條圖", 2, -1)});
			this.ChartStyleCB.Size = new System.Drawing.Size(120, 24);
			this.ChartStyleCB.TabIndex = 5;
			this.ChartStyleCB.SelectedIndexChanged += new System.EventHandler(this.ChartStyleCB_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.Appearance.Options.UseTextOptions = true;
			this.label12.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label12.Location = new System.Drawing.Point(16, 133);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(27, 14);
			this.label12.TabIndex = 4;
			this.label12.Text = "Color";
			// 
			// label11
			// 
			this.label11.Appearance.Options.UseTextOptions = true;
			this.label11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label11.Location = new System.Drawing.Point(16, 101);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(53, 14);
			this.label11.TabIndex = 3;
			this.label11.Text = "Thickness";
			// 
			// TypeLB
			// 
			this.TypeLB.Appearance.Options.UseTextOptions = true;
			this.TypeLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.TypeLB.Location = new System.Drawing.Point(16, 69);
			this.TypeLB.Name = "TypeLB";
			this.TypeLB.Size = new System.Drawing.Size(28, 14);
			this.TypeLB.TabIndex = 2;
			this.TypeLB.Text = "Type";
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(16, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 14);
			this.label1.TabIndex = 1;
			this.label1.Text = "Chart Style";
			// 
			// TagLB
			// 
			this.TagLB.Appearance.Options.UseTextOptions = true;
			this.TagLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.TagLB.Location = new System.Drawing.Point(16, 21);
			this.TagLB.Name = "TagLB";
			this.TagLB.Size = new System.Drawing.Size(47, 14);
			this.TagLB.TabIndex = 0;
			this.TagLB.Text = "Line Tag";
			// 
			// IndexNUD
			// 
			this.IndexNUD.EditValue = new decimal(0);
			this.IndexNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.IndexNUD.Location = new System.Drawing.Point(96, 16);
			this.IndexNUD.Name = "IndexNUD";
			this.IndexNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.IndexNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.IndexNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.IndexNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.IndexNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.IndexNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.IndexNUD.Properties.AutoHeight = false;
			this.IndexNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											 new DevExpress.XtraEditors.Controls.EditorButton()});
			this.IndexNUD.Properties.Mask.EditMask = "d";
			this.IndexNUD.Properties.ValidateOnEnterKey = true;
			this.IndexNUD.Size = new System.Drawing.Size(120, 24);
			this.IndexNUD.TabIndex = 21;
			this.IndexNUD.ValueChanged += new System.EventHandler(this.IndexNUD_ValueChanged);
			// 
			// TagVarCB
			// 
			this.TagVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.TagVarCB.fArray = true;
			this.TagVarCB.fBool = false;
			this.TagVarCB.fByte = true;
			this.TagVarCB.fChar = true;
			this.TagVarCB.fDWord = true;
			this.TagVarCB.fFloat = false;
			this.TagVarCB.fInt = true;
			this.TagVarCB.fLong = true;
			this.TagVarCB.fString = false;
			this.TagVarCB.fWord = true;
			this.TagVarCB.Location = new System.Drawing.Point(96, 16);
			this.TagVarCB.Name = "TagVarCB";
			this.TagVarCB.Project = null;
			this.TagVarCB.Size = new System.Drawing.Size(200, 24);
			this.TagVarCB.TabIndex = 18;
			this.TagVarCB.ChoiceChanged += new System.EventHandler(this.TagVarCB_ChoiceChanged);
			// 
			// listViewEx1
			// 
			this.listViewEx1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.listViewEx1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.DeleteCH,
																						  this.SerialNoCH});
			this.listViewEx1.FullRowSelect = true;
			this.listViewEx1.GridLines = true;
			this.listViewEx1.HideSelection = false;
			this.listViewEx1.Location = new System.Drawing.Point(16, 64);
			this.listViewEx1.Name = "listViewEx1";
			this.listViewEx1.Size = new System.Drawing.Size(104, 160);
			this.listViewEx1.TabIndex = 2;
			this.listViewEx1.UseCompatibleStateImageBehavior = false;
			this.listViewEx1.View = System.Windows.Forms.View.Details;
			this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
			// 
			// DeleteCH
			// 
			this.DeleteCH.Width = 1;
			// 
			// SerialNoCH
			// 
			this.SerialNoCH.Text = "線段編號";
			this.SerialNoCH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.SerialNoCH.Width = 96;
			// 
			// DelLine_button
			// 
			this.DelLine_button.Location = new System.Drawing.Point(72, 32);
			this.DelLine_button.Name = "DelLine_button";
			this.DelLine_button.Size = new System.Drawing.Size(48, 23);
			this.DelLine_button.TabIndex = 1;
			this.DelLine_button.Text = "刪除";
			this.DelLine_button.Click += new System.EventHandler(this.DelLine_button_Click);
			// 
			// AddNewLine_button
			// 
			this.AddNewLine_button.Location = new System.Drawing.Point(16, 32);
			this.AddNewLine_button.Name = "AddNewLine_button";
			this.AddNewLine_button.Size = new System.Drawing.Size(48, 23);
			this.AddNewLine_button.TabIndex = 0;
			this.AddNewLine_button.Text = "新增";
			this.AddNewLine_button.Click += new System.EventHandler(this.AddNewLine_button_Click);
			// 
			// View_TrendCurve
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.CurveGB});
			this.Name = "View_TrendCurve";
			this.Size = new System.Drawing.Size(608, 256);
			((System.ComponentModel.ISupportInitialize)(this.CurveGB)).EndInit();
			this.CurveGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CurveSetPanel)).EndInit();
			this.CurveSetPanel.ResumeLayout(false);
			this.CurveSetPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PointGB)).EndInit();
			this.PointGB.ResumeLayout(false);
			this.PointGB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PointStyleCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PointPanel)).EndInit();
			this.PointPanel.ResumeLayout(false);
			this.PointPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HeigthNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WidthNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LineGB)).EndInit();
			this.LineGB.ResumeLayout(false);
			this.LineGB.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ThicknessNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TypeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChartStyleCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IndexNUD.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region IAttributPanel Members

		public BaseComponent Component
		{
			get
			{
				return _Component;
			}
		}

		public IDesignSurface ds
		{
			get
			{
				return _ds;
			}
		}

		/// <summary>
		/// Clears _Component while repopulating so the change events raised by clearing the list
		/// and resetting the combos write nothing into the curves. It then restores the field.
		/// </summary>
		public void UpdateData()
		{
			BaseComponent component = _Component;
			_Component = null;
			UpdateData(component);
			_Component = component;
		}

		/// <summary>
		/// Only stores references and does not fill the editors, so UpdateData must follow.
		/// ds.Project must provide both managers under these names, or the casts fail.
		/// </summary>
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			_ds = ds; 
			_dsm = (DataSamplingManager)ds.Project.GetManager("DataSamplingManager"); 
			_vm = (VariableManager)ds.Project.GetManager("VariableManager");
			if(_Component != source)
			{
				_Component = source; 
			}
		}

		#endregion
		
		#region Private member function  

		/// <summary>
		/// The source is treated as an SF_TrendGraph. Rows are numbered from 1 in Curves order, so
		/// row index and curve index stay aligned for the handlers that use li.Index.
		/// </summary>
		private void UpdateData(BaseComponent source)
		{
			if(source == null)
				return;

			SF_TrendGraph curve = source as SF_TrendGraph; 
			// The first column is collapsed, so the serial number in sub-item 1 is the only
			// visible text and fills the list width minus 4 pixels.
			DeleteCH.Width = 0;   
			SerialNoCH.Width = listViewEx1.Width - 4;
			int SerialNoCount = 1;             
			listViewEx1.Items.Clear();   

			foreach(CurveStructure item in curve.PropSamplingSeriesCurve.Curves)
			{  
				ListViewItem li = new ListViewItem();    
				li.BackColor = Color.Transparent; 
				// Keeping the curve in Tag lets a selection load it without looking it up in
				// Curves.
				li.Tag = item; 
				li.SubItems.Add(Convert.ToString(SerialNoCount));  
				listViewEx1.Items.Add(li);
				SerialNoCount++;
			}

			// XY charts bind each curve to a variable tag, while other styles pick an element by
			// index from the sampled trend variable.
			if(curve.PropSamplingGeneral.ChartStyle == ChartStyle.XYChart)
			{ 
				IndexNUD.Visible = false;
				IndexLB.Visible = false; 
				TagVarCB.Visible = true; 
				TagLB.Visible = true;
			}
			else
			{
				IndexNUD.Visible = true;
				IndexLB.Visible = true;
				TagVarCB.Visible = false;
				TagLB.Visible = false;
			}
			 
			// _index is reset before the combos are set so their change handlers return, and the
			// panel stays disabled until a row is selected.
			_index = -1;
			ChartStyleCB.SelectedIndex = 0;
			TypeCB.SelectedIndex = 0;
			PointStyleCB.SelectedIndex = 0;
			CurveSetPanel.Enabled = false; 
			// The first curve becomes the reference for preview points after deletions.
			_origincurve = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[0];
		}
 
		/// <summary>
		/// Returns true when index is a valid element of the variable read by the given sampling.
		/// When the sampling or its variable cannot be found, only index 0 is accepted. Otherwise 0
		/// &lt;= index &lt; Length applies, so a variable of length 4 accepts 0 to 3 and rejects 4.
		/// </summary>
		private bool VailIndex(Guid SamplingIndex, int index)
		{    
			SamplingStructure _samp = _dsm.GetSampling(SamplingIndex); 

			if (_samp == null)
			{ 
				if (index == 0) 
					return true; 
				else 
					return false;
			} 
                  
			Variable var = (Variable)_vm.GetVariable(_samp.ReadTag); 

			if (var == null)
			{
				if (index == 0) 
					return true; 
				else 
					return false;
			}
			if (var.Length > index && index >= 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// A dashed line has no adjustable thickness. Forcing the spinner to 1 raises
		/// ThicknessNUD_ValueChanged when the value changes, which stores Thickness 1 on the
		/// selected curve.
		/// </summary>
		private void SetEnableElement(LineStyles LineStyle)
		{
			switch(LineStyle)
			{
				case LineStyles.Solid:
					label11.Enabled = true;
					ThicknessNUD.Enabled = true;
					break;
				case LineStyles.Dash:
					label11.Enabled = false;
					ThicknessNUD.Enabled = false;
					ThicknessNUD.Value = 1;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Loads one curve into the editors. Each assignment can raise that editor's change
		/// handler, which writes the same value back to Curves[_index], so callers set _index
		/// first. The combo indices assume the ChartTypes and LineStyle values match the item
		/// order.
		/// </summary>
		private void SetElementValue(CurveStructure source)
		{
			ChartStyleCB.SelectedIndex = (int)source.ChartTypes; 
			TypeCB.SelectedIndex = (int)source.LineStyle; 
			ThicknessNUD.Value = source.Thickness; 
			LineColorCB.SelectColor = source.LineColor;
			// The variable combo needs the current project to list the choosable variables.
			TagVarCB.Project = ProjectService.Projects.CurrentProject; 
			TagVarCB.ChoiceVarId = source.XYChartTag.ID; 
			IndexNUD.Value = source.TrendIndex;

			if(!source.IsDrawPoints)
			{
				PointStyleCB.SelectedIndex = 0;
			}
			else 
			{
				// Filled styles sit at PointStyle + 1. Hollow styles sit 7 further on, except the
				// last one: a hollow value of 0 maps to item 8, while value 6 gives 6 + 7 == 13
				// and takes item 13 directly because there is no hollow X item.
				if(source.PointIsSpread)
					PointStyleCB.SelectedIndex = (int)source.PointStyle + 1;
				else
				{
					if((int)source.PointStyle + PointStyleCount == PointStyleCB.Properties.Items.Count - 1)
						PointStyleCB.SelectedIndex = (int)source.PointStyle + PointStyleCount; // Bow
					else
						PointStyleCB.SelectedIndex = (int)source.PointStyle + PointStyleCount + 1; 
				}
			}
 
			WidthNUD.Value = source.PointWidth;
			HeigthNUD.Value = source.PointHeight;
			PointColor.SelectColor = source.PointColor;
		}

		/// <summary>
		/// Recomputes preview points by list position k. Curve 0 takes the reference arrays. Every
		/// later curve copies point 0's X and Y and shifts each further point by +2k in X and -2k
		/// in Y. For example, with k = 2 a reference point (10, 50) becomes (14, 46). Later curves'
		/// arrays are written in place, up to the length of the reference X array.
		/// </summary>
		private void SetNewPoint(ArrayList CurveArray)
		{ 
			int curvecount = 0;   
			foreach(CurveStructure item in CurveArray)
			{
				if(curvecount == 0)
				{
					item.XPointValues = _origincurve.XPointValues;
					item.YPointValues = _origincurve.YPointValues; 
					curvecount++;
				}
				else
				{
					int j = 0;
					foreach(int i in _origincurve.XPointValues)
					{
						if(j == 0)
						{
							item.XPointValues[j] = i;
							item.YPointValues[j] = _origincurve.YPointValues[0];
							j++;
						}
						else 
						{
							item.XPointValues[j] = i + curvecount * 2;
							item.YPointValues[j] = _origincurve.YPointValues[j] - curvecount * 2;
							j++;
						}
					}
					curvecount++;
				}
			}
		}

		/// <summary>
		/// Turns a combo index into the switch key used by PointStyleCB_SelectedIndexChanged and
		/// sets the filled flag. Indices 0 to 7 come back unchanged and count as filled, 0 meaning
		/// none. Indices 8 to 12 drop by 7, so 8 gives circle key 1. Index 13 gives 7, the bow key,
		/// which skips key 6 because there is no hollow X.
		/// </summary>
		private int GetPointStyleIndex(int StyleIndex, ref bool IsSpread)
		{ 
			if(StyleIndex - PointStyleCount <= 0)
			{
				IsSpread = true;   
				return StyleIndex;
			}
			else
			{
				IsSpread = false;
				if(StyleIndex >= 13)  
					return StyleIndex - PointStyleCount + 1;
				else                   
					return StyleIndex - PointStyleCount;
			}
		}

		/// <summary>
		/// Keys are numbered by the position of each label among the container's children in
		/// Controls order, not by screen position. Reordering the AddRange calls in
		/// InitializeComponent therefore changes which caption each label gets.
		/// </summary>
		private void SetControlLableName(ResourceManager manager, Control control, string SelectName)
		{
			int Count = 0;
			string key;
			foreach(Control item in control.Controls)
			{ 
				if(item is DevExpress.XtraEditors.LabelControl)
				{
					key = SelectName + Convert.ToString(Count);
					item.Text = manager.GetString(key);
					Count++;
				}
			} 
		}

		private void SetComboBoxName(ResourceManager manager, ComboBox combobox, string SelectName)
		{
			for(int i = 0; i < combobox.Items.Count; i++)
			{
				string key = SelectName + Convert.ToString(i);
				combobox.Items[i] = manager.GetString(key);
			}
		}

		/// <summary>
		/// The selection is saved and restored around the description changes so the shown item
		/// stays the same.
		/// </summary>
		private void SetComboBoxName(ResourceManager manager, ImageComboBoxEdit combobox, string SelectName)
		{
			int Index = combobox.SelectedIndex;
			for(int i = 0; i < combobox.Properties.Items.Count; i++)
			{
				ImageComboBoxItem item = combobox.Properties.Items[i];
				string key = SelectName + Convert.ToString(i);
				item.Description = manager.GetString(key);
			} 
			combobox.SelectedIndex = Index;
		} 

		#endregion
		
		#region Private Event  

		/// <summary>
		/// Caps the graph at 8 curves. The new curve's points are offset from the first curve by
		/// twice the current curve count: with 3 curves, an X of 10 becomes 16 and Y drops by 6.
		/// Point 0 copies only X.
		/// </summary>
		private void AddNewLine_button_Click(object sender, System.EventArgs e)
		{ 
			if(_Component == null) {return;} 
			if(listViewEx1.Items.Count >= 8) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure foot = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[0];
			CurveStructure add = new CurveStructure();  

			int count = 0;
			foreach(int i in foot.XPointValues)
			{
				if(count == 0)
				{
					add.XPointValues[count] = i;
					count++;
				}
				else
				{
					add.XPointValues[count] = i + (curve.PropSamplingSeriesCurve.Curves.Count) * 2;
					add.YPointValues[count] = foot.YPointValues[count] - (curve.PropSamplingSeriesCurve.Curves.Count) * 2 ;
					count++;
				}
			}
 
			curve.PropSamplingSeriesCurve.Curves.Add(add); 

			ListViewItem li = new ListViewItem();    
			li.BackColor = Color.Transparent; 
			li.Tag = add; 
			// The count is read before the add, so the new row is numbered one past the last
			// existing row.
			li.SubItems.Add(Convert.ToString(listViewEx1.Items.Count + 1));  
			listViewEx1.Items.Add(li);
			
			// Every edit ends the same way: the design surface redraws and the project is flagged
			// as unsaved when there is one.
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}

		}

		/// <summary>
		/// Removes the selected curves while always keeping at least one. Each row's Index doubles
		/// as its position in Curves, so the list and the curve array are trimmed together.
		/// Surviving rows are then renumbered, and their points are respaced by SetNewPoint.
		/// </summary>
		private void DelLine_button_Click(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;} 
			if(listViewEx1.SelectedItems.Count == 0) {return;}
			if(listViewEx1.Items.Count == 1) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;   

			foreach(ListViewItem item in listViewEx1.SelectedItems)
			{
				if(curve.PropSamplingSeriesCurve.Curves.Count == 1) {break;}
				curve.PropSamplingSeriesCurve.Curves.RemoveAt(item.Index);  
				listViewEx1.Items.RemoveAt(item.Index);  
			}

			for(int i= 0; i < listViewEx1.Items.Count ; i++)
			{
				listViewEx1.Items[i].SubItems[1].Text = Convert.ToString(i + 1);
			}

			SetNewPoint(curve.PropSamplingSeriesCurve.Curves);

			// The panel is disabled because the curve it showed may have been removed.
			CurveSetPanel.Enabled = false;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Editing is enabled only for a single selection. _index is set before SetElementValue so
		/// the echoed change events target the selected curve. Selecting alone also redraws and
		/// clears ProjectSaved.
		/// </summary>
		private void listViewEx1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_Component == null || listViewEx1.SelectedItems.Count != 1) 
			{CurveSetPanel.Enabled = false; return;} 
			CurveSetPanel.Enabled = true;
 
			ListViewItem li = listViewEx1.SelectedItems[0];
			_index = li.Index;
			CurveStructure curve = (CurveStructure)li.Tag; 
			SetElementValue(curve);
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		/// <summary>
		/// A bar chart has no points or line type, so those editors are disabled and thickness is
		/// re-enabled even if a dashed style had disabled it. Curve and sawtooth re-apply the dash
		/// rule for thickness.
		/// </summary>
		private void ChartStyleCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_Component == null || _index == -1) {return;}  
    
			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure set = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			switch(ChartStyleCB.SelectedIndex)
			{
				case 0:
					set.ChartTypes = ChartType.Curve;
					PointGB.Enabled = true;
					TypeLB.Enabled = true;
					TypeCB.Enabled = true;
					SetEnableElement(set.LineStyle);
					break;
				case 1:
					set.ChartTypes = ChartType.Sawtooth;
 					PointGB.Enabled = true;
					TypeLB.Enabled = true;
					TypeCB.Enabled = true;
					SetEnableElement(set.LineStyle);
					break;
				case 2:
					set.ChartTypes = ChartType.BarChart;
					PointGB.Enabled = false;
					TypeLB.Enabled = false;
					TypeCB.Enabled = false;
					label11.Enabled = true;
					ThicknessNUD.Enabled = true;
					break;
				default:
					break;
			}
			// Assigning the edited curve back keeps the list correct whether CurveStructure is a
			// reference or a value type.
			curve.PropSamplingSeriesCurve.Curves[_index] = set;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		/// <summary>
		/// Owner-draw routine for a standard ComboBox: a 15-pixel sample line, dotted for item 1,
		/// followed by the item text centred vertically. A 20-pixel row with 14-pixel text gets an
		/// offset of 3.
		/// </summary>
		private void TypeCB_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if(e.Index == -1)
			{return;}
			ComboBox comboBox = (ComboBox) sender;
			Pen pen = new Pen(comboBox.ForeColor);
			if(e.Index == 1)
			{
				pen.DashStyle = DashStyle.Dot;
			}

			PointF startPoint = new PointF(e.Bounds.X + 2, e.Bounds.Y + e.Bounds.Height / 2);
			PointF endPoint = new PointF(startPoint.X + 15, e.Bounds.Y + e.Bounds.Height / 2);
			e.Graphics.DrawLine(pen, startPoint, endPoint);

			SizeF sizeF = e.Graphics.MeasureString((string)comboBox.Items[e.Index], comboBox.Font); 
			float VOffset = (e.Bounds.Height - sizeF.Height) / 2;
			PointF locationF = new PointF(endPoint.X + 2, e.Bounds.Y  + VOffset); 
			RectangleF rectF = new RectangleF(locationF, e.Bounds.Size);  
 
			e.Graphics.DrawString((string)comboBox.Items[e.Index], comboBox.Font, new SolidBrush(comboBox.ForeColor), rectF); 
		}

		private void TypeCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_Component == null || _index == -1) {return;}
  
			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure set = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			switch(TypeCB.SelectedIndex)
			{
				case 0:
					set.LineStyle = LineStyles.Solid; 
					break;
				case 1:
					set.LineStyle = LineStyles.Dash; 
					break;
				default:
					break;
			}
			// Runs after the style is stored, so choosing dash also forces the stored thickness to
			// 1 through the spinner.
			SetEnableElement(set.LineStyle);
			curve.PropSamplingSeriesCurve.Curves[_index] = set;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void ThicknessNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			structure.Thickness = Convert.ToInt32(ThicknessNUD.Value);
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void LineColorCB_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			// The picked colour is converted for the graph's ColorType and pushed back to the
			// button, so the button shows the stored colour rather than the raw pick.
			structure.LineColor = ImageProcess.ColorConvert(LineColorCB.SelectColor, curve.ColorType);
			LineColorCB.SelectColor = structure.LineColor;
 
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}

		}

		private void TagVarCB_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			// Both the variable's ID and its name are stored on the curve's XY tag.
			structure.XYChartTag.ID = TagVarCB.ChoiceVarId;
			structure.XYChartTag.Name = TagVarCB.ChoiceVarName;
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}

		}

		private void IndexNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;} 

			SF_TrendGraph curve = _Component as SF_TrendGraph; 

			// The index is checked against the variable behind the graph's trend sampling. An
			// invalid value resets the spinner to 0, and that reset raises this handler again when
			// the value actually changes.
			if(!VailIndex(curve.PropSamplingGeneral.TrendChartTag, Convert.ToInt32(IndexNUD.Value)))
			{
				IndexNUD.Value = 0;
				return;
			}

			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			structure.TrendIndex = Convert.ToInt32(IndexNUD.Value);
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		} 

		/// <summary>
		/// Owner-draw routine that draws each style's marker with the graph's own shape helpers,
		/// filled for items 1 to 7 and hollow for 8 to 13. The marker is a square of the row height
		/// minus 4, rounded up to even: a 19-pixel row gives 15, then 16. Item 0 shows its own
		/// text, and the others show "Style n".
		/// </summary>
		private void PointStyleCB_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{ 
			if(_Component == null || e.Index == -1)
			{return;}
			SF_TrendGraph curve = _Component as SF_TrendGraph;
			ComboBox comboBox = (ComboBox)sender;
 
			Point Locate = new Point(e.Bounds.Left + 2, e.Bounds.Top + 2);
			int size = e.Bounds.Height - 4;
			if(size % 2 != 0) {size ++;}
			Size PointSize = new Size(size, size);
			switch(e.Index)
			{
				case 0: 
					PointPanel.Enabled = false; 
					break;
				case 1: 
					PointPanel.Enabled = true;
					curve.DrawCircle(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, true);
					break;
				case 2:
					PointPanel.Enabled = true;
					curve.DrawTrangle(e.Graphics, Locate, PointSize, ArrowType.Up, comboBox.ForeColor, comboBox.BackColor, true); 
					break;
				case 3:
					PointPanel.Enabled = true;
					curve.DrawRectangle(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, true); 
					break;
				case 4:
					PointPanel.Enabled = true;
					curve.DrawRhombus(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, true); 
					break;
				case 5:
					PointPanel.Enabled = true;
					curve.DrawTrangle(e.Graphics, Locate, PointSize, ArrowType.Down, comboBox.ForeColor, comboBox.BackColor, true); 
					break;
				case 6:
					PointPanel.Enabled = true;
					curve.DrawX(e.Graphics, Locate, PointSize, comboBox.ForeColor); 
					break;
				case 7:
					PointPanel.Enabled = true;
					curve.DrawButterfly(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, true); 
					break;
				case 8: 
					PointPanel.Enabled = true;
					curve.DrawCircle(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, false);
					break;
				case 9:
					PointPanel.Enabled = true;
					curve.DrawTrangle(e.Graphics, Locate, PointSize, ArrowType.Up, comboBox.ForeColor, comboBox.BackColor, false); 
					break;
				case 10:
					PointPanel.Enabled = true;
					curve.DrawRectangle(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, false); 
					break;
				case 11:
					PointPanel.Enabled = true;
					curve.DrawRhombus(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, false); 
					break;
				case 12:
					PointPanel.Enabled = true;
					curve.DrawTrangle(e.Graphics, Locate, PointSize, ArrowType.Down, comboBox.ForeColor, comboBox.BackColor, false); 
					break;
				case 13:
					PointPanel.Enabled = true;
					curve.DrawButterfly(e.Graphics, Locate, PointSize, comboBox.ForeColor, comboBox.BackColor, false); 
					break;
			}
 
			SizeF sizeF = e.Graphics.MeasureString((string)comboBox.Items[e.Index], comboBox.Font);

			float VOffset = (e.Bounds.Height - sizeF.Height) / 2;
			PointF locationF = new PointF(Locate.X + size + 4 , Locate.Y + VOffset); 
			RectangleF rectF = new RectangleF(locationF, e.Bounds.Size);

			if(e.Index == 0) // Index 0 , "None"
			{
				e.Graphics.DrawString((string)comboBox.Items[e.Index], comboBox.Font, new SolidBrush(comboBox.ForeColor), rectF);
			}
			else
			{ 
				e.Graphics.DrawString("Style " + Convert.ToString(e.Index), comboBox.Font, new SolidBrush(comboBox.ForeColor), rectF); 
			}  
		}

		private void PointStyleCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_Component == null || _index == -1) {return;}
			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index]; 
			// The filled flag is written straight into the curve through ref. Key 0 only turns
			// point drawing off and leaves PointStyle as it was.
			switch(GetPointStyleIndex(PointStyleCB.SelectedIndex, ref structure.PointIsSpread))
			{
				case 0:
					structure.IsDrawPoints = false;
					break;
				case 1:
					structure.IsDrawPoints = true;
					structure.PointStyle = PointStyle.Circle;
					break;
				case 2:
					structure.IsDrawPoints = true;
					structure.PointStyle = PointStyle.Triangle;
					break;
				case 3:
					structure.IsDrawPoints = true;
					structure.PointStyle = PointStyle.Rectangle;
					break;
				case 4:
					structure.IsDrawPoints = true;
					structure.PointStyle = PointStyle.Rhombus;
					break;
				case 5:
					structure.IsDrawPoints = true;
					structure.PointStyle = PointStyle.InvertedTriangle;
					break;
				case 6:
					structure.IsDrawPoints = true;
					structure.PointStyle = PointStyle.XSymbol;
					break;
				case PointStyleCount:
					structure.IsDrawPoints = true;
					structure.PointStyle = PointStyle.Bow;
					break;
				default:
					break;
			}
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void WidthNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			// The spinner keeps the width between 1 and 20, and the height handler below follows
			// the same limits.
			structure.PointWidth = Convert.ToInt32(WidthNUD.Value);
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		} 

		private void HeigthNUD_ValueChanged(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			structure.PointHeight = Convert.ToInt32(HeigthNUD.Value);
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void PointColor_OnColorChange(object sender, System.EventArgs e)
		{
			if(_Component == null) {return;}

			SF_TrendGraph curve = _Component as SF_TrendGraph;
			CurveStructure structure = (CurveStructure)curve.PropSamplingSeriesCurve.Curves[_index];
			// Converted the same way as the line colour, and written back to the button for the
			// same reason.
			structure.PointColor = ImageProcess.ColorConvert(PointColor.SelectColor, curve.ColorType);
			PointColor.SelectColor = structure.PointColor;  
			curve.PropSamplingSeriesCurve.Curves[_index] = structure;
			_ds.RedrawContent(true);
			if(_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			} 
		} 

		#endregion   

		#region IRedrawAllContent
   
		/// <summary>
		/// Loads captions from the resource set for ResourceSpace plus the UI language. Point style
		/// descriptions use keys PointStyle0 to PointStyle13 in item order.
		/// </summary>
		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string _resourcePrefix = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager manager = new ResourceManager(_resourcePrefix, this.GetType().Assembly);
    
			CurveGB.Text = manager.GetString("Curve");
			SerialNoCH.Text = manager.GetString("LineSerialNo");
			AddNewLine_button.Text = manager.GetString("AddNewValue");
			DelLine_button.Text = manager.GetString("DeleteValue");

			TagLB.Text = manager.GetString("Tag");
			IndexLB.Text = manager.GetString("Index");

			LineGB.Text = manager.GetString("LineSet");
			// Given the AddRange order, LineLabel0 goes to the Color label and LineLabel3 to the
			// Chart Style label. PointLabel0 likewise goes to the point Color label.
			SetControlLableName(manager, LineGB, "LineLabel");
			SetComboBoxName(manager, ChartStyleCB, "ChartStyleName");
			SetComboBoxName(manager, TypeCB, "LineTypeLabel");

			PointGB.Text = manager.GetString("PointSet");
			StyleLB.Text = manager.GetString("GridLabel2");
			SetControlLableName(manager, PointPanel, "PointLabel");
			int Count = 0;
			string key;
			foreach(ImageComboBoxItem item in PointStyleCB.Properties.Items)
			{
				key = "PointStyle" + Count.ToString();
				item.Description = manager.GetString(key);
				Count++;
			} 
		} 

		#endregion 
	}
}
