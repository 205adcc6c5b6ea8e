/*
 * A property panel that edits how an alarm-list component looks and filters, in a visual designer.
 * DataSource binds the panel to a component, design surface and project. UpdateData copies the
 * component's PropViewContent values into the editors. Each editor's change handler writes its
 * value back into the same PropViewContent, asks the design surface to redraw, and marks the
 * project unsaved. RedrawAllContent loads a ResourceManager for the current UI language and
 * relabels the group boxes, labels and two of the combo boxes. The project's LanguageChanged event
 * triggers a reload so that the font for the new language index is shown.
 */
namespace Vallera.DalmeRio.Component
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;

	using Vallera.DalmeRio;
	using Vallera.DalmeRio.UI;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.Property;
	using Vallera.DalmeRio.Design;

	/// <summary>
	/// Implements IRedrawAllContent through RedrawAllContent, which must run before anything reads
	/// RM, since RM stays null until then.
	/// </summary>
	public class View_AlarmGerenal : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		/// <summary>
		/// Prefix of the resource base name; the UI language name is appended to it in
		/// RedrawAllContent.
		/// </summary>
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_AlarmView.Resource.";

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.GroupControl LineGB;
		private DevExpress.XtraEditors.ComboBoxEdit LineTypeCB;
		private Vallera.DalmeRio.UI.ColorButtonEx LineColorBT;
		private DevExpress.XtraEditors.GroupControl DataGB;
		private DevExpress.XtraEditors.ComboBoxEdit DataTypeCB;
		private DevExpress.XtraEditors.ComboBoxEdit DateCB;
		private DevExpress.XtraEditors.ComboBoxEdit TimeCB;
		private DevExpress.XtraEditors.GroupControl TextGB;
		private DevExpress.XtraEditors.LabelControl FontLB;
		private Common.FontControl fontControl1;
		private DevExpress.XtraEditors.LabelControl label7;
		private Vallera.DalmeRio.UI.ColorButtonEx BackColorBT;
		private DevExpress.XtraEditors.LabelControl label6;
		private DevExpress.XtraEditors.LabelControl label8;
		private DevExpress.XtraEditors.LabelControl label9;
		private Vallera.DalmeRio.UI.ColorButtonEx MessageColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx WornColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx ErrorColorBT;
		private DevExpress.XtraEditors.GroupControl SelectGB;
		private Vallera.DalmeRio.UI.ColorButtonEx SelectBackColorBT;
		private Vallera.DalmeRio.UI.ColorButtonEx SelectForeColorBT;
		private DevExpress.XtraEditors.GroupControl ForeGB;

		private System.ComponentModel.Container components = null;

		// Language ResourceManager
		private ResourceManager RM = null;

		/// <summary>
		/// The bound component. Every change handler returns early while this is null, and
		/// UpdateData relies on that.
		/// </summary>
		private BaseComponent _Component = null;
		/// <summary>
		/// Design surface whose RedrawContent(true) is called after every edit.
		/// </summary>
		private IDesignSurface _ds = null;

		/// <summary>
		/// Project whose LanguageChanged event this panel is subscribed to; kept so the handler can
		/// be detached later.
		/// </summary>
		private IProject _project= null;

		public View_AlarmGerenal()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			// Detaches from the project's LanguageChanged event so the project no longer holds a
			// reference to this disposed control.
			if (_project != null)
			{
				_project.LanguageChanged -= new EventHandler(_project_LanguageChanged);
				_project = null;
			}
			if( disposing && components != null)
				components.Dispose();

			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼
		private void InitializeComponent()
		{
			this.LineGB = new DevExpress.XtraEditors.GroupControl();
			this.LineColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.LineTypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.DataGB = new DevExpress.XtraEditors.GroupControl();
			this.TimeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.DateCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.DataTypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.TextGB = new DevExpress.XtraEditors.GroupControl();
			this.ForeGB = new DevExpress.XtraEditors.GroupControl();
			this.ErrorColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.WornColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.MessageColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.label9 = new DevExpress.XtraEditors.LabelControl();
			this.label8 = new DevExpress.XtraEditors.LabelControl();
			this.label6 = new DevExpress.XtraEditors.LabelControl();
			this.BackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.label7 = new DevExpress.XtraEditors.LabelControl();
			this.fontControl1 = new Common.FontControl();
			this.FontLB = new DevExpress.XtraEditors.LabelControl();
			this.SelectGB = new DevExpress.XtraEditors.GroupControl();
			this.SelectForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.SelectBackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.LineGB)).BeginInit();
			this.LineGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LineTypeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGB)).BeginInit();
			this.DataGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TimeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DateCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTypeCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextGB)).BeginInit();
			this.TextGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ForeGB)).BeginInit();
			this.ForeGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SelectGB)).BeginInit();
			this.SelectGB.SuspendLayout();
			this.SuspendLayout();
			// 
			// LineGB
			// 
			this.LineGB.Controls.Add(this.LineColorBT);
			this.LineGB.Controls.Add(this.LineTypeCB);
			this.LineGB.Controls.Add(this.labelControl2);
			this.LineGB.Controls.Add(this.labelControl1);
			this.LineGB.Location = new System.Drawing.Point(8, 8);
			this.LineGB.Name = "LineGB";
			this.LineGB.Size = new System.Drawing.Size(232, 96);
			this.LineGB.TabIndex = 58;
			this.LineGB.Text = "格線";
			// 
			// LineColorBT
			// 
			this.LineColorBT.Location = new System.Drawing.Point(104, 64);
			this.LineColorBT.Name = "LineColorBT";
			this.LineColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.LineColorBT.Size = new System.Drawing.Size(112, 24);
			this.LineColorBT.TabIndex = 14;
			this.LineColorBT.OnColorChanged += new System.EventHandler(this.LineColorBT_OnColorChange);
			// 
			// LineTypeCB
			// 
			this.LineTypeCB.Location = new System.Drawing.Point(104, 32);
			this.LineTypeCB.Name = "LineTypeCB";
			this.LineTypeCB.Properties.AutoHeight = false;
			this.LineTypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.LineTypeCB.Properties.Items.AddRange(new object[] {
            "無格線",
            "水平線",
            "垂直線",
            "二者具備"});
			this.LineTypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.LineTypeCB.Size = new System.Drawing.Size(112, 24);
			this.LineTypeCB.TabIndex = 2;
			this.LineTypeCB.SelectedIndexChanged += new System.EventHandler(this.LineTypeCB_SelectedIndexChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(16, 32);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(80, 23);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "樣式";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(16, 64);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(80, 23);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "色彩";
			// 
			// DataGB
			// 
			this.DataGB.Controls.Add(this.TimeCB);
			this.DataGB.Controls.Add(this.DateCB);
			this.DataGB.Controls.Add(this.DataTypeCB);
			this.DataGB.Controls.Add(this.labelControl5);
			this.DataGB.Controls.Add(this.labelControl4);
			this.DataGB.Controls.Add(this.labelControl3);
			this.DataGB.Location = new System.Drawing.Point(8, 112);
			this.DataGB.Name = "DataGB";
			this.DataGB.Size = new System.Drawing.Size(232, 128);
			this.DataGB.TabIndex = 59;
			this.DataGB.Text = "資料";
			// 
			// TimeCB
			// 
			this.TimeCB.Location = new System.Drawing.Point(104, 96);
			this.TimeCB.Name = "TimeCB";
			this.TimeCB.Properties.AutoHeight = false;
			this.TimeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.TimeCB.Properties.Items.AddRange(new object[] {
            "HH：MM",
            "HH：MM：SS"});
			this.TimeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.TimeCB.Size = new System.Drawing.Size(112, 24);
			this.TimeCB.TabIndex = 6;
			this.TimeCB.SelectedIndexChanged += new System.EventHandler(this.TimeCB_SelectedIndexChanged);
			// 
			// DateCB
			// 
			this.DateCB.Location = new System.Drawing.Point(104, 64);
			this.DateCB.Name = "DateCB";
			this.DateCB.Properties.AutoHeight = false;
			this.DateCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.DateCB.Properties.Items.AddRange(new object[] {
            "YYYY／MM／DD",
            "DD／MM／YYYY",
            "MM／DD／YYYY"});
			this.DateCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.DateCB.Size = new System.Drawing.Size(112, 24);
			this.DateCB.TabIndex = 5;
			this.DateCB.SelectedIndexChanged += new System.EventHandler(this.DateCB_SelectedIndexChanged);
			// 
			// DataTypeCB
			// 
			this.DataTypeCB.Location = new System.Drawing.Point(104, 32);
			this.DataTypeCB.Name = "DataTypeCB";
			this.DataTypeCB.Properties.AutoHeight = false;
			this.DataTypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.DataTypeCB.Properties.Items.AddRange(new object[] {
            "全部",
            "顯示當日警報",
            "顯示觸發中警報"});
			this.DataTypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.DataTypeCB.Size = new System.Drawing.Size(112, 24);
			this.DataTypeCB.TabIndex = 4;
			this.DataTypeCB.SelectedIndexChanged += new System.EventHandler(this.DataTypeCB_SelectedIndexChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Location = new System.Drawing.Point(16, 96);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(80, 23);
			this.labelControl5.TabIndex = 3;
			this.labelControl5.Text = "時間格式";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Location = new System.Drawing.Point(16, 64);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(80, 23);
			this.labelControl4.TabIndex = 2;
			this.labelControl4.Text = "Date Format";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Location = new System.Drawing.Point(16, 32);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(80, 23);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = "篩選方式";
			// 
			// TextGB
			// 
			this.TextGB.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
			this.TextGB.Appearance.Options.UseBackColor = true;
			this.TextGB.Controls.Add(this.ForeGB);
			this.TextGB.Controls.Add(this.BackColorBT);
			this.TextGB.Controls.Add(this.label7);
			this.TextGB.Controls.Add(this.fontControl1);
			this.TextGB.Controls.Add(this.FontLB);
			this.TextGB.Location = new System.Drawing.Point(248, 8);
			this.TextGB.Name = "TextGB";
			this.TextGB.Size = new System.Drawing.Size(232, 232);
			this.TextGB.TabIndex = 60;
			this.TextGB.Text = "本文";
			// 
			// ForeGB
			// 
			this.ForeGB.Controls.Add(this.ErrorColorBT);
			this.ForeGB.Controls.Add(this.WornColorBT);
			this.ForeGB.Controls.Add(this.MessageColorBT);
			this.ForeGB.Controls.Add(this.label9);
			this.ForeGB.Controls.Add(this.label8);
			this.ForeGB.Controls.Add(this.label6);
			this.ForeGB.Location = new System.Drawing.Point(16, 96);
			this.ForeGB.Name = "ForeGB";
			this.ForeGB.Size = new System.Drawing.Size(200, 128);
			this.ForeGB.TabIndex = 62;
			this.ForeGB.Text = "前景色";
			// 
			// ErrorColorBT
			// 
			this.ErrorColorBT.Location = new System.Drawing.Point(80, 96);
			this.ErrorColorBT.Name = "ErrorColorBT";
			this.ErrorColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.ErrorColorBT.Size = new System.Drawing.Size(104, 24);
			this.ErrorColorBT.TabIndex = 66;
			this.ErrorColorBT.OnColorChanged += new System.EventHandler(this.ErrorColorBT_OnColorChange);
			// 
			// WornColorBT
			// 
			this.WornColorBT.Location = new System.Drawing.Point(80, 64);
			this.WornColorBT.Name = "WornColorBT";
			this.WornColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.WornColorBT.Size = new System.Drawing.Size(104, 24);
			this.WornColorBT.TabIndex = 65;
			this.WornColorBT.OnColorChanged += new System.EventHandler(this.WornColorBT_OnColorChange);
			// 
			// MessageColorBT
			// 
			this.MessageColorBT.Location = new System.Drawing.Point(80, 32);
			this.MessageColorBT.Name = "MessageColorBT";
			this.MessageColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.MessageColorBT.Size = new System.Drawing.Size(104, 24);
			this.MessageColorBT.TabIndex = 64;
			this.MessageColorBT.OnColorChanged += new System.EventHandler(this.MessageColorBT_OnColorChange);
			// 
			// label9
			// 
			this.label9.Appearance.Options.UseTextOptions = true;
			this.label9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label9.Location = new System.Drawing.Point(16, 96);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(64, 23);
			this.label9.TabIndex = 63;
			this.label9.Text = "錯誤";
			// 
			// label8
			// 
			this.label8.Appearance.Options.UseTextOptions = true;
			this.label8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label8.Location = new System.Drawing.Point(16, 64);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 23);
			this.label8.TabIndex = 62;
			this.label8.Text = "警告";
			// 
			// label6
			// 
			this.label6.Appearance.Options.UseTextOptions = true;
			this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label6.Location = new System.Drawing.Point(16, 32);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 23);
			this.label6.TabIndex = 61;
			this.label6.Text = "訊息";
			// 
			// BackColorBT
			// 
			this.BackColorBT.Location = new System.Drawing.Point(96, 64);
			this.BackColorBT.Name = "BackColorBT";
			this.BackColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.BackColorBT.Size = new System.Drawing.Size(120, 24);
			this.BackColorBT.TabIndex = 61;
			this.BackColorBT.OnColorChanged += new System.EventHandler(this.BackColorBT_OnColorChange);
			// 
			// label7
			// 
			this.label7.Appearance.Options.UseTextOptions = true;
			this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label7.Location = new System.Drawing.Point(16, 64);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 23);
			this.label7.TabIndex = 60;
			this.label7.Text = "背景色";
			// 
			// fontControl1
			// 
			this.fontControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fontControl1.Location = new System.Drawing.Point(96, 32);
			this.fontControl1.Name = "fontControl1";
			this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 18F);
			this.fontControl1.Size = new System.Drawing.Size(120, 24);
			this.fontControl1.TabIndex = 59;
			this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
			// 
			// FontLB
			// 
			this.FontLB.Appearance.Options.UseTextOptions = true;
			this.FontLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FontLB.Location = new System.Drawing.Point(16, 32);
			this.FontLB.Name = "FontLB";
			this.FontLB.Size = new System.Drawing.Size(72, 23);
			this.FontLB.TabIndex = 2;
			this.FontLB.Text = "字體";
			// 
			// SelectGB
			// 
			this.SelectGB.Controls.Add(this.SelectForeColorBT);
			this.SelectGB.Controls.Add(this.SelectBackColorBT);
			this.SelectGB.Controls.Add(this.labelControl12);
			this.SelectGB.Controls.Add(this.labelControl11);
			this.SelectGB.Location = new System.Drawing.Point(488, 8);
			this.SelectGB.Name = "SelectGB";
			this.SelectGB.Size = new System.Drawing.Size(208, 96);
			this.SelectGB.TabIndex = 61;
			this.SelectGB.Text = "選取";
			// 
			// SelectForeColorBT
			// 
			this.SelectForeColorBT.Location = new System.Drawing.Point(88, 64);
			this.SelectForeColorBT.Name = "SelectForeColorBT";
			this.SelectForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.SelectForeColorBT.Size = new System.Drawing.Size(104, 24);
			this.SelectForeColorBT.TabIndex = 66;
			this.SelectForeColorBT.OnColorChanged += new System.EventHandler(this.SelectForeColorBT_OnColorChange);
			// 
			// SelectBackColorBT
			// 
			this.SelectBackColorBT.Location = new System.Drawing.Point(88, 32);
			this.SelectBackColorBT.Name = "SelectBackColorBT";
			this.SelectBackColorBT.SelectColor = System.Drawing.SystemColors.Control;
			this.SelectBackColorBT.Size = new System.Drawing.Size(104, 24);
			this.SelectBackColorBT.TabIndex = 65;
			this.SelectBackColorBT.OnColorChanged += new System.EventHandler(this.SelectBackColorBT_OnColorChange);
			// 
			// labelControl12
			// 
			this.labelControl12.Appearance.Options.UseTextOptions = true;
			this.labelControl12.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl12.Location = new System.Drawing.Point(16, 64);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(72, 23);
			this.labelControl12.TabIndex = 4;
			this.labelControl12.Text = "前景色";
			// 
			// labelControl11
			// 
			this.labelControl11.Appearance.Options.UseTextOptions = true;
			this.labelControl11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl11.Location = new System.Drawing.Point(16, 32);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(72, 23);
			this.labelControl11.TabIndex = 3;
			this.labelControl11.Text = "背景色";
			// 
			// View_AlarmGerenal
			// 
			this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScroll = true;
			this.Controls.Add(this.SelectGB);
			this.Controls.Add(this.TextGB);
			this.Controls.Add(this.DataGB);
			this.Controls.Add(this.LineGB);
			this.Name = "View_AlarmGerenal";
			this.Size = new System.Drawing.Size(704, 248);
			((System.ComponentModel.ISupportInitialize)(this.LineGB)).EndInit();
			this.LineGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.LineTypeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGB)).EndInit();
			this.DataGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TimeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DateCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataTypeCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextGB)).EndInit();
			this.TextGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ForeGB)).EndInit();
			this.ForeGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SelectGB)).EndInit();
			this.SelectGB.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 屬性與方法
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
		//更新資料
		public void UpdateData()
		{
			// Clears _Component while filling the editors, so any SelectedIndexChanged or color
			// events raised by the assignments return early and do not write back, redraw or mark
			// the project unsaved. The component is restored afterwards.
			BaseComponent nowComponent = _Component;			
			_Component = null;
			UpdateData(nowComponent);
			_Component = nowComponent;
		}
		public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
		{
			// The design surface is replaced on every call, even when the component is the same
			// one.
			_ds = ds;
			// The event subscription is switched only when a different component is bound, which
			// avoids attaching the same handler twice for one component. A non-null source is
			// expected here.
			if (_Component != source)
			{
				_Component = source;
				if (_project != null)
				{
					_project.LanguageChanged -= new System.EventHandler(_project_LanguageChanged);
					_project = null;
				}
				// Without a designer host or project, _project stays null and language changes are
				// not followed.
				if (source.DesignerHost != null && source.DesignerHost.Project != null)
				{
					_project = source.DesignerHost.Project;
					_project.LanguageChanged += new System.EventHandler(_project_LanguageChanged);
				}
			}
		}
		/// <summary>
		/// 取得語系的索引
		/// </summary>
		/// <param name="component"></param>
		/// <returns></returns>
		private int GetLanguageIndex(BaseComponent component)
		{
			// Falls back to index 0 when the component has no designer host or project, so font
			// lookups still use a valid slot.
			if (component.DesignerHost != null && component.DesignerHost.Project != null )
			{
				return component.DesignerHost.Project.LangIndex;
			}
			return 0;
		}
		private void UpdateData(BaseComponent source)
		{
			// The source is cast to SF_AlarmView. LineStyle and Filter are cast to int for
			// SelectedIndex, so the enum ordinals must match the combo item order.
			if (source == null) return;			
			SF_AlarmView component = source as SF_AlarmView;
			int langIndex = GetLanguageIndex(component);

			LineTypeCB.SelectedIndex = (int)component.PropViewContent.LineStyle;
			LineColorBT.SelectColor  = component.PropViewContent.LineColor;
			DataTypeCB.SelectedIndex = (int)component.PropViewContent.Filter;
			DateCB.SelectedIndex     = component.PropViewContent.DateFormat;
			TimeCB.SelectedIndex     = component.PropViewContent.TimeFormat;
			// BackColorBT is paired with TextBrush.ForeColor, both here and in
			// BackColorBT_OnColorChange.
			BackColorBT.SelectColor  = component.PropViewContent.TextBrush.ForeColor;
			// ForeColor slots 0, 1 and 2 go to MessageColorBT, WornColorBT and ErrorColorBT, the
			// same indices their change handlers write.
			MessageColorBT.SelectColor = component.PropViewContent.ForeColor[0];
			WornColorBT.SelectColor = component.PropViewContent.ForeColor[1];
			ErrorColorBT.SelectColor = component.PropViewContent.ForeColor[2];
			SelectBackColorBT.SelectColor = component.PropViewContent.SelectBackColor;
			SelectForeColorBT.SelectColor = component.PropViewContent.SelectForeColor;
			// Only the font at the current language index is shown; other languages' fonts are
			// left untouched.
			fontControl1.SelectFont   = component.PropViewContent.Fonts.Fonts[langIndex];
		}
		/// <summary>
		/// Builds a localized description such as "&lt;Font&gt; : Courier New，&lt;Size&gt; :
		/// 18，&lt;FontStyle&gt; : &lt;Boldface&gt;。" using full-width separators. Requires RM to be
		/// loaded first.
		/// </summary>
		private string GetFontText(Font font)
		{
			string text = RM.GetString("Font") + " : " + font.Name + "，";
			text = text + RM.GetString("Size")     + " : " + font.Size.ToString() + "，";
			text = text + RM.GetString("FontStyle") + " : ";
			// Bold and italic together are checked first, because either single-flag branch would
			// otherwise match. A font with neither flag uses the "Criterion" key.
			if (font.Bold && font.Italic)
			{
				text = text + RM.GetString("Boldface/Italic");
			}
			else if (font.Bold)
			{
				text = text + RM.GetString("Boldface");
			}
			else if (font.Italic)
			{
				text = text + RM.GetString("Italic");
			}
			else
			{
				text = text + RM.GetString("Criterion");
			}
			text = text + "。";
			return text;
		}
		//設定中英文名稱
		private void SetName(GroupControl gb, string name)
		{
			// Labels are numbered in Controls order, not by field name. In LineGB, labelControl2
			// gets "LineLB0" and labelControl1 gets "LineLB1". Nested group boxes are not
			// LabelControls, so they are skipped and take no number.
			int i = 0;
			string s;
			foreach (Control c in gb.Controls)
			{
				if (c is LabelControl )
				{
					s = name + Convert.ToString(i);										
					c.Text = RM.GetString(s);
					i++;
				}
			}
		}
		private void SetName(ComboBoxEdit cb, string name)
		{
			// The selection is saved because every item is replaced with its resource string
			// "name"+j (for example "TypeItem0" to "TypeItem3"). It is restored afterwards so the
			// same choice stays shown.
			int i = cb.SelectedIndex;
			for (int j = 0; j < cb.Properties.Items.Count; j++)
			{
				string s = name + Convert.ToString(j);
				cb.Properties.Items[j] = RM.GetString(s);
			}
			cb.SelectedIndex = i;
		}
		#endregion

		#region 事件
		private void LineTypeCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every handler below follows the same pattern: skip when nothing is bound, write the
			// value into PropViewContent, redraw, then clear ProjectSaved.
			if (_Component == null) return;				
			SF_AlarmView component = _Component as SF_AlarmView;				
			// Items 0 to 3 map to None, Horizontal, Vertical and Both. Index -1 (no selection)
			// hits the default branch, which leaves the style unchanged but still redraws and
			// marks the project unsaved.
			switch (LineTypeCB.SelectedIndex)
			{
				case 0:
					component.PropViewContent.LineStyle = LineStyle.None;
					break;
				case 1:
					component.PropViewContent.LineStyle = LineStyle.Horizontal;
					break;
				case 2:
					component.PropViewContent.LineStyle = LineStyle.Vertical;
					break;
				case 3:
					component.PropViewContent.LineStyle = LineStyle.Both;
					break;
				default:
					break;
			}
			// Redraw comes before the unsaved flag. The flag is set only when the designer host
			// has a project.
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void LineColorBT_OnColorChange(object sender, System.EventArgs e) 
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;	
			// The picked color is converted with the component's ColorType and stored. The button
			// is then set to the converted color so it shows exactly what was stored.
			component.PropViewContent.LineColor = ImageProcess.ColorConvert (LineColorBT.SelectColor,_Component.ColorType);
			LineColorBT.SelectColor = ImageProcess.ColorConvert (LineColorBT.SelectColor,_Component.ColorType); 
			
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void DataTypeCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;				
			// Items 0 to 2 map to All, Today and Now. Any other index leaves the filter unchanged.
			switch (DataTypeCB.SelectedIndex)
			{
				case 0:
					component.PropViewContent.Filter = AlarmDataFilter.All;
					break;
				case 1:
					component.PropViewContent.Filter = AlarmDataFilter.Today;
					break;
				case 2:
					component.PropViewContent.Filter = AlarmDataFilter.Now;
					break;
				default:
					break;
			}
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void DateCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_Component == null) return;				
			SF_AlarmView component = _Component as SF_AlarmView;				
			// The date and time formats are stored as raw combo indices, not enums. Item order
			// therefore defines their meaning: for dates, 0 is year-first, 1 is day-first and 2 is
			// month-first.
			component.PropViewContent.DateFormat = DateCB.SelectedIndex;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void TimeCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_Component == null) return;				
			SF_AlarmView component = _Component as SF_AlarmView;				
			component.PropViewContent.TimeFormat = TimeCB.SelectedIndex;
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}		
		private void TextBT_Click(object sender, System.EventArgs e)
		{
		}
		private void BackColorBT_OnColorChange(object sender, System.EventArgs e) 
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;				
			// Converted the same way as the line color, then written to TextBrush.ForeColor, which
			// UpdateData reads back into BackColorBT.
			component.PropViewContent.TextBrush.ForeColor = ImageProcess.ColorConvert (BackColorBT.SelectColor,_Component.ColorType);
			BackColorBT.SelectColor = ImageProcess.ColorConvert (BackColorBT.SelectColor,_Component.ColorType); 
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void MessageColorBT_OnColorChange(object sender, EventArgs e)
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;
			// Slot 0 of ForeColor; slots 1 and 2 are handled by the next two methods.
			component.PropViewContent.ForeColor[0] = ImageProcess.ColorConvert(MessageColorBT.SelectColor, _Component.ColorType);
			MessageColorBT.SelectColor = ImageProcess.ColorConvert (MessageColorBT.SelectColor,_Component.ColorType); 
			
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void WornColorBT_OnColorChange(object sender, EventArgs e)
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;
			component.PropViewContent.ForeColor[1] = ImageProcess.ColorConvert(WornColorBT.SelectColor, _Component.ColorType);
			WornColorBT.SelectColor = ImageProcess.ColorConvert (WornColorBT.SelectColor,_Component.ColorType); 
			
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void ErrorColorBT_OnColorChange(object sender, EventArgs e)
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;
			component.PropViewContent.ForeColor[2] = ImageProcess.ColorConvert(ErrorColorBT.SelectColor, _Component.ColorType);
			ErrorColorBT.SelectColor = ImageProcess.ColorConvert(ErrorColorBT.SelectColor, _Component.ColorType);

			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}

		private void SelectForeColorBT_OnColorChange(object sender, EventArgs e)
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;
			component.PropViewContent.SelectForeColor = ImageProcess.ColorConvert(SelectForeColorBT.SelectColor, _Component.ColorType);
			SelectForeColorBT.SelectColor = ImageProcess.ColorConvert(SelectForeColorBT.SelectColor, _Component.ColorType);

			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		private void SelectBackColorBT_OnColorChange(object sender, EventArgs e)
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;
			component.PropViewContent.SelectBackColor = ImageProcess.ColorConvert(SelectBackColorBT.SelectColor, _Component.ColorType);
			SelectBackColorBT.SelectColor = ImageProcess.ColorConvert(SelectBackColorBT.SelectColor, _Component.ColorType); 
			
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
		#endregion
		
		#region 語系重繪
		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// Gives, for example, ResourceSpace + "en" when UiLanguage is "en". A fresh
			// ResourceManager is created on each call, so a language switch takes effect at the
			// next redraw.
			string resourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			RM = new ResourceManager(resourceName, this.GetType().Assembly);
			//Grb 原LB
			LineGB.Text  = RM.GetString("Grid");
			DataGB.Text  = RM.GetString("Data");
			TextGB.Text  = RM.GetString("Text");
			ForeGB.Text = RM.GetString("ForeColor");
			SelectGB.Text = RM.GetString("Select");
			//Lb
			SetName(LineGB,  "LineLB");
			SetName(DataGB,  "DataLB");
			SetName(TextGB,  "TextLB");
			SetName(ForeGB, "ForeLB");
			SetName(SelectGB, "SelectLB");
			//cb 原CB
			SetName(LineTypeCB,   "TypeItem");
			SetName(DataTypeCB,   "SieveTypeItem");		
		}
		#endregion

		private void fontControl1_SelectFontChanged(object sender, EventArgs e)
		{
			if (_Component == null) return;
			SF_AlarmView component = _Component as SF_AlarmView;
            int index = GetLanguageIndex(component);
			// The same font object is stored in both the title text fonts and the view content
			// fonts at the current language index. UpdateData reads only the view content copy.
			component.PropTitleText._propFonts.Fonts[index] = fontControl1.SelectFont;
			component.PropViewContent.Fonts.Fonts[index] = fontControl1.SelectFont;
			
			_ds.RedrawContent(true);
			if (_Component.DesignerHost.Project != null)
			{
				_Component.DesignerHost.Project.ProjectSaved = false;
			}
		}
	

		private void _project_LanguageChanged(object sender, EventArgs e)
		{
			// Reloads the editors through the guarded UpdateData, so the font for the project's
			// new language index appears without writing anything back.
			UpdateData();
		}	
	}
}
