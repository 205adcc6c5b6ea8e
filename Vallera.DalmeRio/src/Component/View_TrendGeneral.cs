/*
 * Edits the general appearance of a trend graph component in a property panel: four margins,
 * border, background and text colors, a per-language text font, the chart style and the bound
 * sampling entry. DataSource binds the component and the design surface, and UpdateData() then
 * copies the component's values into the editors. While it does so _Component is null, so every
 * change handler returns early and loading never writes back. Each handler casts _Component to
 * SF_TrendGraph, stores the edited value, redraws the design surface and clears the project's
 * saved flag. RedrawAllContent loads the ResourceManager for the UI language and must run before
 * UpdateData, because the layout code reads rm.
 */
using System;
using System.Resources;
using System.Collections.Generic;

using System.Windows.Forms;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for View_TrendGeneral.
	/// </summary>
	public class View_TrendGeneral : DevExpress.XtraEditors.XtraUserControl , IAttributePanel , Vallera.DalmeRio.UI.IRedrawAllContent
	{
        /// <summary>
        /// Base name prefix of the localized resources; RedrawAllContent appends the workbench UI
        /// language to it to pick the resource set from this control's assembly.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TrendGraph.Resource.";
        private DevExpress.XtraEditors.GroupControl DistanceGB;
        private DevExpress.XtraEditors.LabelControl label13;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.LabelControl label14;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.GroupControl ChartGB;
        /// <summary>
        /// Each of the four margin editors writes one margin of the component's PropSamplingGeneral
        /// as a whole number.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit UpNUD;
        private DevExpress.XtraEditors.SpinEdit LeftNUD;
        private DevExpress.XtraEditors.SpinEdit DownNUD;
        private DevExpress.XtraEditors.SpinEdit RightNUD;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label9;
        /// <summary>
        /// Holds the style and sampling combos; UpdateData shows it only when the stored chart
        /// style value is non-zero.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl SamplingPanel;
        private DevExpress.XtraEditors.LabelControl StyleLB;
        /// <summary>
        /// Item indexes 0 and 1 are the ones ChartStyleCB_SelectedIndexChanged maps to chart
        /// styles; RedrawAllContent replaces their texts in place.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit ChartStyleCB;
        private DevExpress.XtraEditors.LabelControl ChartVarLB;
        /// <summary>
        /// After SetSamplingComboBoxValue runs, this holds SamplingStructure objects instead of the
        /// two designer strings.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit TrendCB;
        private Vallera.DalmeRio.UI.ColorButtonEx TextColor;
        private Common.FontControl FontControl;
        private Vallera.DalmeRio.UI.ColorButtonEx ChartBackColor;
        private Vallera.DalmeRio.UI.ColorButtonEx BorderColor;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 物件
        /// </summary>
        private BaseComponent _Component = null;
        /// <summary>
        /// 檢視區
        /// </summary>
        private Vallera.DalmeRio.Design.IDesignSurface _ds;
        /// <summary>
        /// 採樣資料
        /// </summary>
        private Vallera.DalmeRio.Project.F7000.DataSamplingManager _dsm;
        /// <summary>
        /// 資源
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// 建構式
        /// </summary>
		public View_TrendGeneral()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// 清除使用中的資源
        /// </summary>
        /// <param name="disposing">true時為受控的資源釋放</param>
        protected override void Dispose( bool disposing )
        {
            // Only managed disposal releases the designer container; base.Dispose runs in both
            // cases.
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
            this.DistanceGB = new DevExpress.XtraEditors.GroupControl();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.RightNUD = new DevExpress.XtraEditors.SpinEdit();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.DownNUD = new DevExpress.XtraEditors.SpinEdit();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.LeftNUD = new DevExpress.XtraEditors.SpinEdit();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.UpNUD = new DevExpress.XtraEditors.SpinEdit();
            this.ChartGB = new DevExpress.XtraEditors.GroupControl();
            this.TextColor = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.FontControl = new Common.FontControl();
            this.ChartBackColor = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.BorderColor = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.SamplingPanel = new DevExpress.XtraEditors.PanelControl();
            this.TrendCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ChartVarLB = new DevExpress.XtraEditors.LabelControl();
            this.ChartStyleCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.StyleLB = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.DistanceGB)).BeginInit();
            this.DistanceGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RightNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartGB)).BeginInit();
            this.ChartGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SamplingPanel)).BeginInit();
            this.SamplingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrendCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartStyleCB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // DistanceGB
            // 
            this.DistanceGB.Controls.Add(this.label16);
            this.DistanceGB.Controls.Add(this.RightNUD);
            this.DistanceGB.Controls.Add(this.label14);
            this.DistanceGB.Controls.Add(this.DownNUD);
            this.DistanceGB.Controls.Add(this.label15);
            this.DistanceGB.Controls.Add(this.LeftNUD);
            this.DistanceGB.Controls.Add(this.label13);
            this.DistanceGB.Controls.Add(this.UpNUD);
            this.DistanceGB.Location = new System.Drawing.Point(8, 8);
            this.DistanceGB.Name = "DistanceGB";
            this.DistanceGB.Size = new System.Drawing.Size(176, 136);
            this.DistanceGB.TabIndex = 6;
            this.DistanceGB.Text = "邊距";
            // 
            // label16
            // 
            this.label16.Appearance.Options.UseTextOptions = true;
            this.label16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label16.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label16.Location = new System.Drawing.Point(120, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 16);
            this.label16.TabIndex = 12;
            this.label16.Text = "Right";
            // 
            // RightNUD
            // 
            this.RightNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.RightNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.RightNUD.Location = new System.Drawing.Point(120, 72);
            this.RightNUD.Name = "RightNUD";
            this.RightNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.RightNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RightNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.RightNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RightNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.RightNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RightNUD.Properties.AutoHeight = false;
            this.RightNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RightNUD.Properties.Mask.EditMask = "d";
            this.RightNUD.Size = new System.Drawing.Size(48, 24);
            this.RightNUD.TabIndex = 13;
            this.RightNUD.ValueChanged += new System.EventHandler(this.RightNUD_ValueChanged);
            // 
            // label14
            // 
            this.label14.Appearance.Options.UseTextOptions = true;
            this.label14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label14.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label14.Location = new System.Drawing.Point(64, 88);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(48, 16);
            this.label14.TabIndex = 10;
            this.label14.Text = "Down";
            // 
            // DownNUD
            // 
            this.DownNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DownNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DownNUD.Location = new System.Drawing.Point(64, 104);
            this.DownNUD.Name = "DownNUD";
            this.DownNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.DownNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DownNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.DownNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DownNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.DownNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DownNUD.Properties.AutoHeight = false;
            this.DownNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DownNUD.Properties.Mask.EditMask = "d";
            this.DownNUD.Size = new System.Drawing.Size(48, 24);
            this.DownNUD.TabIndex = 11;
            this.DownNUD.ValueChanged += new System.EventHandler(this.DownNUD_ValueChanged);

            // label15
            // 
            this.label15.Appearance.Options.UseTextOptions = true;
            this.label15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label15.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label15.Location = new System.Drawing.Point(8, 56);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 16);
            this.label15.TabIndex = 8;
            this.label15.Text = "Left";
            // 
            // LeftNUD
            // 
            this.LeftNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.LeftNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LeftNUD.Location = new System.Drawing.Point(8, 72);
            this.LeftNUD.Name = "LeftNUD";
            this.LeftNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.LeftNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.LeftNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.LeftNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.LeftNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.LeftNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.LeftNUD.Properties.AutoHeight = false;
            this.LeftNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LeftNUD.Properties.Mask.EditMask = "d";
            this.LeftNUD.Size = new System.Drawing.Size(48, 24);
            this.LeftNUD.TabIndex = 9;
            this.LeftNUD.ValueChanged += new System.EventHandler(this.LeftNUD_ValueChanged);

            // label13
            // 
            this.label13.Appearance.Options.UseTextOptions = true;
            this.label13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label13.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label13.Location = new System.Drawing.Point(64, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "Up";
            // 
            // UpNUD
            // 
            this.UpNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.UpNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.UpNUD.Location = new System.Drawing.Point(64, 40);
            this.UpNUD.Name = "UpNUD";
            this.UpNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.UpNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.UpNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.UpNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.UpNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.UpNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.UpNUD.Properties.AutoHeight = false;
            this.UpNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.UpNUD.Properties.Mask.EditMask = "d";
            this.UpNUD.Size = new System.Drawing.Size(48, 24);
            this.UpNUD.TabIndex = 7;
            this.UpNUD.ValueChanged += new System.EventHandler(this.UpNUD_ValueChanged);
            // 
            // ChartGB
            // 
            this.ChartGB.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(245)), ((System.Byte)(241)));
            this.ChartGB.Appearance.Options.UseBackColor = true;
            this.ChartGB.Controls.Add(this.TextColor);
            this.ChartGB.Controls.Add(this.FontControl);
            this.ChartGB.Controls.Add(this.ChartBackColor);
            this.ChartGB.Controls.Add(this.BorderColor);
            this.ChartGB.Controls.Add(this.label9);
            this.ChartGB.Controls.Add(this.label4);
            this.ChartGB.Controls.Add(this.label3);
            this.ChartGB.Controls.Add(this.label2);
            this.ChartGB.Controls.Add(this.SamplingPanel);
            this.ChartGB.Location = new System.Drawing.Point(192, 8);
            this.ChartGB.Name = "ChartGB";
            this.ChartGB.Size = new System.Drawing.Size(384, 136);
            this.ChartGB.TabIndex = 7;
            this.ChartGB.Text = "圖表";
            // 
            // TextColor
            // 
            this.TextColor.Location = new System.Drawing.Point(264, 64);
            this.TextColor.Name = "TextColor";
            this.TextColor.SelectColor = System.Drawing.SystemColors.Control;
            this.TextColor.Size = new System.Drawing.Size(104, 24);
            this.TextColor.TabIndex = 26;
            this.TextColor.OnColorChanged += new System.EventHandler(this.TextColor_OnColorChange);
            // 
            // FontControl
            // 
            this.FontControl.Location = new System.Drawing.Point(264, 32);
            this.FontControl.Name = "FontControl";
            this.FontControl.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.FontControl.Size = new System.Drawing.Size(104, 22);
            this.FontControl.TabIndex = 25;
            this.FontControl.SelectFontChanged += new System.EventHandler(this.Font_SelectFontChanged);
            // 
            // ChartBackColor
            // 
            this.ChartBackColor.Location = new System.Drawing.Point(88, 64);
            this.ChartBackColor.Name = "ChartBackColor";
            this.ChartBackColor.SelectColor = System.Drawing.SystemColors.Control;
            this.ChartBackColor.Size = new System.Drawing.Size(104, 24);
            this.ChartBackColor.TabIndex = 24;
            this.ChartBackColor.OnColorChanged += new System.EventHandler(this.ChartBackColor_OnColorChange);
            // 
            // BorderColor
            // 
            this.BorderColor.Location = new System.Drawing.Point(88, 32);
            this.BorderColor.Name = "BorderColor";
            this.BorderColor.SelectColor = System.Drawing.SystemColors.Control;
            this.BorderColor.Size = new System.Drawing.Size(104, 24);
            this.BorderColor.TabIndex = 23;
            this.BorderColor.OnColorChanged += new System.EventHandler(this.BorderColor_OnColorChange);
            // 
            // label9
            // 
            this.label9.Appearance.Options.UseTextOptions = true;
            this.label9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label9.Location = new System.Drawing.Point(200, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 23);
            this.label9.TabIndex = 19;
            this.label9.Text = "Text Color";
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(200, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 18;
            this.label4.Text = "Font";
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(16, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "Back Color";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(16, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Border Color";
            // 
            // SamplingPanel
            // 
            this.SamplingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SamplingPanel.Controls.Add(this.TrendCB);
            this.SamplingPanel.Controls.Add(this.ChartVarLB);
            this.SamplingPanel.Controls.Add(this.ChartStyleCB);
            this.SamplingPanel.Controls.Add(this.StyleLB);
            this.SamplingPanel.Location = new System.Drawing.Point(8, 96);
            this.SamplingPanel.Name = "SamplingPanel";
            this.SamplingPanel.Size = new System.Drawing.Size(360, 32);
            this.SamplingPanel.TabIndex = 22;
            this.SamplingPanel.Text = "panelControl1";
            // 
            // TrendCB
            // 
            this.TrendCB.Location = new System.Drawing.Point(256, 0);
            this.TrendCB.Name = "TrendCB";
            this.TrendCB.Properties.AutoHeight = false;
            this.TrendCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TrendCB.Properties.Items.AddRange(new object[] {
            "即時趨勢圖",
            "歷史趨勢圖"});
            this.TrendCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.TrendCB.Size = new System.Drawing.Size(104, 24);
            this.TrendCB.TabIndex = 6;
            this.TrendCB.SelectedIndexChanged += new System.EventHandler(this.TrendCB_SelectedIndexChanged);
            // 
            // ChartVarLB
            // 
            this.ChartVarLB.Appearance.Options.UseTextOptions = true;
            this.ChartVarLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ChartVarLB.Location = new System.Drawing.Point(192, 0);
            this.ChartVarLB.Name = "ChartVarLB";
            this.ChartVarLB.Size = new System.Drawing.Size(64, 23);
            this.ChartVarLB.TabIndex = 5;
            this.ChartVarLB.Text = "Sampling";
            // 
            // ChartStyleCB
            // 
            this.ChartStyleCB.Location = new System.Drawing.Point(80, 0);
            this.ChartStyleCB.Name = "ChartStyleCB";
            this.ChartStyleCB.Properties.AutoHeight = false;
            this.ChartStyleCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ChartStyleCB.Properties.Items.AddRange(new object[] {
            "即時趨勢圖",
            "歷史趨勢圖"});
            this.ChartStyleCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ChartStyleCB.Size = new System.Drawing.Size(104, 24);
            this.ChartStyleCB.TabIndex = 4;
            this.ChartStyleCB.SelectedIndexChanged += new System.EventHandler(this.ChartStyleCB_SelectedIndexChanged);
            // 
            // StyleLB
            // 
            this.StyleLB.Appearance.Options.UseTextOptions = true;
            this.StyleLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.StyleLB.Location = new System.Drawing.Point(8, 0);
            this.StyleLB.Name = "StyleLB";
            this.StyleLB.Size = new System.Drawing.Size(72, 23);
            this.StyleLB.TabIndex = 3;
            this.StyleLB.Text = "Style";
            // 
            // View_TrendGeneral
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.ChartGB);
            this.Controls.Add(this.DistanceGB);
            this.Name = "View_TrendGeneral";
            this.Size = new System.Drawing.Size(584, 152);
            ((System.ComponentModel.ISupportInitialize)(this.DistanceGB)).EndInit();
            this.DistanceGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RightNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartGB)).EndInit();
            this.ChartGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SamplingPanel)).EndInit();
            this.SamplingPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrendCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartStyleCB.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IAttributePanel 成員
        /// <summary>
        /// 目標物件
        /// </summary>
        public BaseComponent Component
        {
            get
            {
                return _Component;
            }
        }
        /// <summary>
        /// 編輯檢視
        /// </summary>
        public Vallera.DalmeRio.Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }
        /// <summary>
        /// 在不使用新值的情況下，更新現有的物件值
        /// </summary>
        public void UpdateData()
        {
            // Detaching the component first makes the change handlers fired by the editor updates
            // return without writing to the component, redrawing or marking the project unsaved;
            // the reference is put back afterwards.
            BaseComponent TempComponent = _Component;
            _Component = null;
            UpdateData(TempComponent);
            _Component = TempComponent;
        }
        public void DataSource(Vallera.DalmeRio.Project.IProject project, BaseComponent source, Vallera.DalmeRio.Design.IDesignSurface ds)
        {
            // Only the references are stored here; the editors are not refreshed, so showing the
            // new component's values takes a separate UpdateData() call.
            _ds = ds;
            if ( _Component != source )
                 _Component = source;
        }
        #endregion

        /// <summary>
        /// 取得語系編號
        /// </summary>
        /// <param name="source">基底物件</param>
        private int GetLanguageIndex(BaseComponent source)
        {
            // Without a designer host the first language slot, 0, is used; the result indexes
            // TextFonts.Fonts, so each project language keeps its own font.
            if(source.DesignerHost!=null)
                return source.DesignerHost.Project.LangIndex;
            else
                return 0;
        }
        /// <summary>
        /// 更新右方屬性數值
        /// </summary>
        /// <param name="source">基底底件</param>
        private void UpdateData(BaseComponent source)
        {
            // A null component leaves the editors untouched.
            if ( source == null)
                return;

            // Every read below goes through this cast, so the source is expected to be an
            // SF_TrendGraph.
            SF_TrendGraph _source = source as SF_TrendGraph;
            int Index = GetLanguageIndex(source);
            // The sampling manager comes from the current project, not from the source's designer
            // host, and is kept in _dsm for SetSamplingComboBoxValue.
            _dsm = (Vallera.DalmeRio.Project.F7000.DataSamplingManager)Vallera.DalmeRio.Service.ProjectService.Projects.CurrentProject.GetManager("DataSamplingManager");
            UpNUD.Value = _source.PropSamplingGeneral.MarginTop;
            LeftNUD.Value = _source.PropSamplingGeneral.MarginLeft;
            DownNUD.Value = _source.PropSamplingGeneral.MarginBottom;
            RightNUD.Value = _source.PropSamplingGeneral.MarginRight;
            BorderColor.SelectColor = _source.PropSamplingGeneral.InsideBorder;
            ChartBackColor.SelectColor = _source.PropSamplingGeneral.ChartBackColor;
            TextColor.SelectColor = _source.PropSamplingGeneral.TextColor;
            // Only the font of the current project language is shown.
            FontControl.SelectFont = _source.PropSamplingGeneral.TextFonts.Fonts[Index];
            // The combo index is the stored style value minus one, so a style whose value is 0
            // gives index -1, which clears the selection.
            ChartStyleCB.SelectedIndex = (int)_source.PropSamplingGeneral.ChartStyle-1;
            // Style value 0 hides the sampling row and switches to the single-column layout; any
            // other value shows the row, uses the two-column layout and selects the bound sampling
            // entry.
            if ((int)_source.PropSamplingGeneral.ChartStyle == 0)
            {
                this.SamplingPanel.Visible = false;
                SetElementPosition(false);
            }
            else
            {
                this.SamplingPanel.Visible = true;
                SetElementPosition(true);
                SetSamplingComboBoxValue(_source.PropSamplingGeneral.TrendChartTag);
            }
        }
        /// <summary>
        /// 依據趨勢圖模式，改變元件位置
        /// </summary>
        /// <param name="IsVisible">是否顯示</param>
        private void SetElementPosition(bool IsVisible)
        {
            // The wide layout matches the designer positions: border and back color in the left
            // column, font and text color in a right column at x 200 and 264. The group title
            // comes from rm, so RedrawAllContent must have loaded it.
            if ( IsVisible)
            {
                ChartGB.Text = rm.GetString("TrendChart");   
                ChartGB.Size = new System.Drawing.Size(384, 136);   
                //Border Color
                label2.Location = new System.Drawing.Point(16, 32);
                BorderColor.Location = new System.Drawing.Point(88, 32);
                //Back Color
                label3.Location = new System.Drawing.Point(16, 64);
                ChartBackColor.Location = new System.Drawing.Point(88, 64);
                //Font
                label4.Location = new System.Drawing.Point(200, 32);
                FontControl.Location = new System.Drawing.Point(264, 32);
                //Text Color
                label9.Location = new System.Drawing.Point(200, 64);
                TextColor.Location = new System.Drawing.Point(264, 64);
            }
            else
            {
                // The compact layout narrows the group from 384 to 216 and stacks all four label
                // and editor pairs in one column at y 29, 55, 80 and 104.
                ChartGB.Text = rm.GetString("XYChart");
                ChartGB.Size = new System.Drawing.Size(216, 136);  
                //Border Color
                label2.Location = new System.Drawing.Point(16, 29);
                BorderColor.Location = new System.Drawing.Point(88, 29);
                //Back Color
                label3.Location = new System.Drawing.Point(16, 55);
                ChartBackColor.Location = new System.Drawing.Point(88, 55);
                //Font
                label4.Location = new System.Drawing.Point(16, 80);
                FontControl.Location = new System.Drawing.Point(88, 80);
                //Text Color
                label9.Location = new System.Drawing.Point(16, 104);
                TextColor.Location = new System.Drawing.Point(88, 104);
            }
        }
        /// <summary>
        /// 設定群組內label的文字
        /// </summary>
        /// <param name="rmanager">sourc 是在的resource</param>
        /// <param name="source">需要改變文字的群組</param>
        /// <param name="SourceLabelName">要搜尋的label名稱</param>
        private void SetLabelName(ResourceManager rmanager, DevExpress.XtraEditors.GroupControl source, string SourceLabelName)
        {
            // The counter advances only on LabelControl children, so resource keys follow the
            // order labels sit in the Controls collection, not their names.
            int i = 0;
            string changename;
            foreach (System.Windows.Forms.Control control in source.Controls)
            {
                // Only direct children are visited. For DistanceGB, whose labels were added as
                // label16, label14, label15, label13, the keys are DistanceLable0 for Right, 1 for
                // Down, 2 for Left and 3 for Up. For ChartGB the labels inside SamplingPanel are
                // skipped, giving ChartLable0 Text Color, 1 Font, 2 Back Color and 3 Border Color.
                // Changing the Controls.Add order remaps the texts.
                if (control is DevExpress.XtraEditors.LabelControl)
                {
                    changename = SourceLabelName + Convert.ToString(i);
                    control.Text = rmanager.GetString(changename);
                    ++i;
                }
            }
        }
        /// <summary>
        /// 設定採樣屬性選項內容
        /// </summary>
        /// <param name="index"></param>
        private void SetSamplingComboBoxValue(System.Guid index)
        {
            // The item list is rebuilt from the manager on every load, so it reflects the
            // project's current sampling entries.
            Vallera.DalmeRio.Project.F7000.SamplingStructure[] sampls = _dsm.GetSampling();
            // Selection is cleared before the items are removed so the combo holds no index into
            // the old list.
            TrendCB.SelectedIndex = -1;
            TrendCB.Properties.Items.Clear();
            foreach (Vallera.DalmeRio.Project.F7000.SamplingStructure item in sampls)
            {
                TrendCB.Properties.Items.Add(item);
            }
            // The stored Guid and each item's Index are matched by their string forms. The first
            // match is selected; for a Guid that no listed entry carries, the selection stays at
            // -1.
            int iCount = 0;
            foreach (Vallera.DalmeRio.Project.F7000.SamplingStructure item in TrendCB.Properties.Items)
            {
                if (item.Index.ToString() == index.ToString())
                {
                    TrendCB.SelectedIndex = iCount;
                    break;
                }
                iCount++;
            }
        }

        #region Attribute Changed

        /// <summary>
        /// 上方邊距數值變化
        /// </summary>
        private void UpNUD_ValueChanged(object sender, EventArgs e)
        {
            // Margin handler: a null component means UpdateData is loading, so nothing is written.
            // Convert.ToInt32 on the decimal rounds to the nearest integer with halves going to
            // even, and the "d" mask already keeps the editor to whole numbers.
            if ( _Component == null )
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            BindingData.PropSamplingGeneral.MarginTop = Convert.ToInt32(UpNUD.Value);
            // After the redraw, ProjectSaved is cleared when the host has a project, so the edit
            // counts as an unsaved change.
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 左方邊距數值變化
        /// </summary>
        private void LeftNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            BindingData.PropSamplingGeneral.MarginLeft = Convert.ToInt32(LeftNUD.Value);
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 下方邊距數值變化
        /// </summary>
        private void DownNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            BindingData.PropSamplingGeneral.MarginBottom = Convert.ToInt32(DownNUD.Value);
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 右方邊距數值變化
        /// </summary>
        private void RightNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            BindingData.PropSamplingGeneral.MarginRight = Convert.ToInt32(RightNUD.Value);
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 趨勢圖邊框顏色變化
        /// </summary>
        private void BorderColor_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            // The picked color passes through ColorConvert for the component's ColorType. The
            // stored result is written back to the button, so the button shows the color actually
            // kept rather than the one picked.
            BindingData.PropSamplingGeneral.InsideBorder = Vallera.DalmeRio.ImageProcess.ColorConvert(BorderColor.SelectColor, BindingData.ColorType);
            BorderColor.SelectColor = BindingData.PropSamplingGeneral.InsideBorder;
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 趨勢圖背景顏色變化
        /// </summary>
        private void ChartBackColor_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            BindingData.PropSamplingGeneral.ChartBackColor = Vallera.DalmeRio.ImageProcess.ColorConvert(ChartBackColor.SelectColor, BindingData.ColorType); ;
            ChartBackColor.SelectColor = BindingData.PropSamplingGeneral.ChartBackColor;
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 趨勢圖文字顏色變化
        /// </summary>
        private void TextColor_OnColorChange(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            BindingData.PropSamplingGeneral.TextColor = Vallera.DalmeRio.ImageProcess.ColorConvert(TextColor.SelectColor, BindingData.ColorType); ;
            TextColor.SelectColor = BindingData.PropSamplingGeneral.TextColor;
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 趨勢圖文字字型變化
        /// </summary>
        private void Font_SelectFontChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            int Index = GetLanguageIndex(BindingData);
            // Only the slot of the current language is replaced; the fonts of other languages stay
            // as they were.
            BindingData.PropSamplingGeneral.TextFonts.Fonts[Index] = FontControl.SelectFont;

            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 趨勢圖樣式
        /// </summary>
        private void ChartStyleCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            // Indexes 0 and 1 map to the two styles, and both set X-axis labels to date and time.
            // Any other index, such as -1, leaves the style and X axis as they were.
            switch (ChartStyleCB.SelectedIndex)
            {
                case 0:
                    BindingData.PropSamplingGeneral.ChartStyle = ChartStyle.ImmediatelyChart;
                    BindingData.PropSamplingXAxis.LabelStyle = LabelStyle.DataAndTime;
                    break;
                case 1:
                    BindingData.PropSamplingGeneral.ChartStyle = ChartStyle.HistoricalChart;
                    BindingData.PropSamplingXAxis.LabelStyle = LabelStyle.DataAndTime;
                    break;
            }
            // The Y axis is set to numbers whatever the index was.
            BindingData.PropSamplingYAxis.LabelStyle = LabelStyle.Number;
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }
        /// <summary>
        /// 數值採樣
        /// </summary>
        private void TrendCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Component == null)
                return;
            SF_TrendGraph BindingData = _Component as SF_TrendGraph;
            // The selected item is a SamplingStructure object placed in the list by
            // SetSamplingComboBoxValue. Its Index Guid is what UpdateData later matches against.
            Vallera.DalmeRio.Project.F7000.SamplingStructure SelectItem = (Vallera.DalmeRio.Project.F7000.SamplingStructure)TrendCB.SelectedItem;
            BindingData.PropSamplingGeneral.TrendChartTag = SelectItem.Index;
            _ds.RedrawContent(true);

            if (_Component.DesignerHost.Project != null)
                _Component.DesignerHost.Project.ProjectSaved = false;
        }

        #endregion



        #region IRedrawAllContent 成員
        /// <summary>
        /// 語言變更
        /// </summary>
        public void RedrawAllContent()
        {
            // The resource set is rebuilt on every call, so calling this again after the UI
            // language changes relabels the panel. rm stays set for SetElementPosition.
            Vallera.DalmeRio.Service.IPropertyService ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
            string ResourceName = ResourceSpace+Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
            rm = new ResourceManager(ResourceName, this.GetType().Assembly);

            DistanceGB.Text = rm.GetString("Distance");
            // Labels are named by their position among the group's children; see SetLabelName for
            // the key order.
            SetLabelName(rm, DistanceGB, "DistanceLable");

            StyleLB.Text = rm.GetString("StyleLB");
            ChartVarLB.Text = rm.GetString("Sampling");
            SetLabelName(rm, ChartGB, "ChartLable");

            // The index is saved before the item texts are replaced and restored after, so
            // relabeling keeps the chosen style selected.
            int index = ChartStyleCB.SelectedIndex;
            // Keys StyleItem0, StyleItem1 and so on follow the item order, which is the order
            // ChartStyleCB_SelectedIndexChanged maps to the two chart styles.
            for (int i = 0; i < ChartStyleCB.Properties.Items.Count; ++i)
            {
                string ItemName = "StyleItem" + Convert.ToString(i);
                ChartStyleCB.Properties.Items[i] = rm.GetString(ItemName);
            }
            ChartStyleCB.SelectedIndex = index;
        }
        #endregion
	}
}
