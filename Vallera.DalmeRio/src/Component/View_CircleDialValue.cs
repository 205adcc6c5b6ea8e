/*
 * Edits the scale settings of a circle-dial component: upper and lower range (each a constant or a
 * variable), digit count, decimal position, text color, reverse, number visibility and font.
 * DataSource stores the component and design surface, and UpdateData then copies the component's
 * values into the editors. After that, each editor handler writes its value back into the
 * component's PropScale (and sometimes PropArea end values), asks the design surface to redraw and
 * marks the project unsaved. RedrawAllContent loads a ResourceManager for the current UI language
 * and relabels the controls and combo items. GetTBText reads RM, so it needs RedrawAllContent to
 * have run first.
 */
using Common;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;


namespace Vallera.DalmeRio.Component
{
    public class View_CircleDialValue : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, Vallera.DalmeRio.UI.IRedrawAllContent
    {
        /// <summary>
        /// Prefix of the resource base name; RedrawAllContent appends the current UI language to
        /// it.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_CircleDial.Resource.";
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl ValueGB;
        private DevExpress.XtraEditors.LabelControl MaxLB;
        private DevExpress.XtraEditors.LabelControl MinLB;
        private DevExpress.XtraEditors.ComboBoxEdit MaxRangeCB;
        private DevExpress.XtraEditors.ComboBoxEdit MinRangeCB;
        private Vallera.DalmeRio.VarComboBox MaxRangeVarCB;
        private Vallera.DalmeRio.VarComboBox MinRangeVarCB;
        private DevExpress.XtraEditors.SpinEdit MaxRangeNUD;
        private DevExpress.XtraEditors.SpinEdit MinRangeNUD;
        private Common.FontControl fontControl1;
        private DevExpress.XtraEditors.SpinEdit LengthNUD;
        private DevExpress.XtraEditors.SpinEdit DotPositionNUD;
        private Vallera.DalmeRio.UI.ColorButtonEx TextColorCB;
        private DevExpress.XtraEditors.CheckEdit IsRevrerseCK;
        private DevExpress.XtraEditors.CheckEdit IsShowFigureCK;
        private System.ComponentModel.IContainer components = null;




        /// <summary>
        /// Component being edited. It is null while UpdateData fills the editors, so every change
        /// handler returns before writing back into it.
        /// </summary>
        private BaseComponent _Component;
        /// <summary>
        /// Supplies RedrawContent, which every handler calls after storing a value; handlers that
        /// get past the component check need DataSource to have set it.
        /// </summary>
        private Design.IDesignSurface _ds;//設計圖        

        #region ResourceManager
        /// <summary>
        /// Stays null until RedrawAllContent builds it for the current UI language.
        /// </summary>
        private ResourceManager RM = null;

        #endregion

        #region 建構子

        public View_CircleDialValue()
        {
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

        #region InitializeComponent
        /// <summary>
        /// The constant spin edit and variable combo for each bound share one spot, (176,32) for
        /// max and (176,64) for min, so the type combos decide which one is visible. The designer
        /// limits LengthNUD to 1..5 and DotPositionNUD to at most 4. The type combos start with no
        /// items; RedrawAllContent fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.ValueGB = new DevExpress.XtraEditors.GroupControl();
            this.IsShowFigureCK = new DevExpress.XtraEditors.CheckEdit();
            this.IsRevrerseCK = new DevExpress.XtraEditors.CheckEdit();
            this.TextColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.DotPositionNUD = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.LengthNUD = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.fontControl1 = new Common.FontControl();
            this.MinRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MaxRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.MinLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxRangeNUD = new DevExpress.XtraEditors.SpinEdit();
            this.MinRangeNUD = new DevExpress.XtraEditors.SpinEdit();
            this.MaxRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            this.MinRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ValueGB)).BeginInit();
            this.ValueGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IsShowFigureCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsRevrerseCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DotPositionNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LengthNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNUD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ValueGB
            // 
            this.ValueGB.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.ValueGB.Appearance.Options.UseBackColor = true;
            this.ValueGB.Controls.Add(this.IsShowFigureCK);
            this.ValueGB.Controls.Add(this.IsRevrerseCK);
            this.ValueGB.Controls.Add(this.TextColorCB);
            this.ValueGB.Controls.Add(this.DotPositionNUD);
            this.ValueGB.Controls.Add(this.labelControl6);
            this.ValueGB.Controls.Add(this.LengthNUD);
            this.ValueGB.Controls.Add(this.labelControl5);
            this.ValueGB.Controls.Add(this.fontControl1);
            this.ValueGB.Controls.Add(this.MinRangeCB);
            this.ValueGB.Controls.Add(this.MaxRangeCB);
            this.ValueGB.Controls.Add(this.labelControl4);
            this.ValueGB.Controls.Add(this.labelControl3);
            this.ValueGB.Controls.Add(this.MinLB);
            this.ValueGB.Controls.Add(this.MaxLB);
            this.ValueGB.Controls.Add(this.MaxRangeNUD);
            this.ValueGB.Controls.Add(this.MinRangeNUD);
            this.ValueGB.Controls.Add(this.MaxRangeVarCB);
            this.ValueGB.Controls.Add(this.MinRangeVarCB);
            this.ValueGB.Location = new System.Drawing.Point(8, 8);
            this.ValueGB.Name = "ValueGB";
            this.ValueGB.Size = new System.Drawing.Size(472, 168);
            this.ValueGB.TabIndex = 2;
            this.ValueGB.Text = "數值設定";
            // 
            // IsShowFigureCK
            // 
            this.IsShowFigureCK.Location = new System.Drawing.Point(304, 131);
            this.IsShowFigureCK.Name = "IsShowFigureCK";
            this.IsShowFigureCK.Properties.Caption = "顯示數字";
            this.IsShowFigureCK.Size = new System.Drawing.Size(80, 19);
            this.IsShowFigureCK.TabIndex = 54;
            this.IsShowFigureCK.CheckedChanged += new System.EventHandler(this.IsShowFigureCK_CheckedChanged);
            // 
            // IsRevrerseCK
            // 
            this.IsRevrerseCK.Location = new System.Drawing.Point(200, 131);
            this.IsRevrerseCK.Name = "IsRevrerseCK";
            this.IsRevrerseCK.Properties.Caption = "是否反向";
            this.IsRevrerseCK.Size = new System.Drawing.Size(80, 19);
            this.IsRevrerseCK.TabIndex = 53;
            this.IsRevrerseCK.CheckedChanged += new System.EventHandler(this.IsRevrerseCK_CheckedChanged);
            // 
            // TextColorCB
            // 
            this.TextColorCB.Location = new System.Drawing.Point(80, 128);
            this.TextColorCB.Name = "TextColorCB";
            this.TextColorCB.SelectColor = System.Drawing.SystemColors.Control;
            this.TextColorCB.Size = new System.Drawing.Size(104, 24);
            this.TextColorCB.TabIndex = 52;
            this.TextColorCB.OnColorChanged += new System.EventHandler(this.TextColorCB_OnColorChange);
            // 
            // DotPositionNUD
            // 
            this.DotPositionNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DotPositionNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DotPositionNUD.Location = new System.Drawing.Point(393, 64);
            this.DotPositionNUD.Name = "DotPositionNUD";
            this.DotPositionNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.DotPositionNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DotPositionNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.DotPositionNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DotPositionNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.DotPositionNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DotPositionNUD.Properties.AutoHeight = false;
            this.DotPositionNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DotPositionNUD.Properties.Mask.EditMask = "d";
            this.DotPositionNUD.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.DotPositionNUD.Size = new System.Drawing.Size(72, 24);
            this.DotPositionNUD.TabIndex = 51;
            this.DotPositionNUD.ValueChanged += new System.EventHandler(this.DotPositionNUD_ValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseTextOptions = true;
            this.labelControl6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl6.Location = new System.Drawing.Point(304, 68);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(87, 14);
            this.labelControl6.TabIndex = 50;
            this.labelControl6.Text = "Decimal Position";
            // 
            // LengthNUD
            // 
            this.LengthNUD.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LengthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.LengthNUD.Location = new System.Drawing.Point(393, 32);
            this.LengthNUD.Name = "LengthNUD";
            this.LengthNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.LengthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LengthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.LengthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LengthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.LengthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.LengthNUD.Properties.AutoHeight = false;
            this.LengthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LengthNUD.Properties.Mask.EditMask = "d";
            this.LengthNUD.Properties.MaxValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.LengthNUD.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LengthNUD.Size = new System.Drawing.Size(72, 24);
            this.LengthNUD.TabIndex = 49;
            this.LengthNUD.ValueChanged += new System.EventHandler(this.LengthNUD_ValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl5.Location = new System.Drawing.Point(304, 36);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(79, 14);
            this.labelControl5.TabIndex = 48;
            this.labelControl5.Text = "Display Length";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(80, 96);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(304, 22);
            this.fontControl1.TabIndex = 47;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // MinRangeCB
            // 
            this.MinRangeCB.Location = new System.Drawing.Point(80, 64);
            this.MinRangeCB.Name = "MinRangeCB";
            this.MinRangeCB.Properties.AutoHeight = false;
            this.MinRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MinRangeCB.Size = new System.Drawing.Size(88, 24);
            this.MinRangeCB.TabIndex = 5;
            this.MinRangeCB.SelectedIndexChanged += new System.EventHandler(this.MinRangeCB_SelectedIndexChanged);
            // 
            // MaxRangeCB
            // 
            this.MaxRangeCB.Location = new System.Drawing.Point(80, 32);
            this.MaxRangeCB.Name = "MaxRangeCB";
            this.MaxRangeCB.Properties.AutoHeight = false;
            this.MaxRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MaxRangeCB.Size = new System.Drawing.Size(88, 24);
            this.MaxRangeCB.TabIndex = 4;
            this.MaxRangeCB.SelectedIndexChanged += new System.EventHandler(this.MaxRangeCB_SelectedIndexChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl4.Location = new System.Drawing.Point(5, 132);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(56, 14);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Font Color";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl3.Location = new System.Drawing.Point(5, 100);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "字體";
            // 
            // MinLB
            // 
            this.MinLB.Appearance.Options.UseTextOptions = true;
            this.MinLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinLB.Location = new System.Drawing.Point(5, 68);
            this.MinLB.Name = "MinLB";
            this.MinLB.Size = new System.Drawing.Size(36, 14);
            this.MinLB.TabIndex = 1;
            this.MinLB.Text = "最小值";
            // 
            // MaxLB
            // 
            this.MaxLB.Appearance.Options.UseTextOptions = true;
            this.MaxLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MaxLB.Location = new System.Drawing.Point(5, 36);
            this.MaxLB.Name = "MaxLB";
            this.MaxLB.Size = new System.Drawing.Size(36, 14);
            this.MaxLB.TabIndex = 0;
            this.MaxLB.Text = "最大值";
            // 
            // MaxRangeNUD
            // 
            this.MaxRangeNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MaxRangeNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaxRangeNUD.Location = new System.Drawing.Point(176, 32);
            this.MaxRangeNUD.Name = "MaxRangeNUD";
            this.MaxRangeNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MaxRangeNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MaxRangeNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MaxRangeNUD.Properties.AutoHeight = false;
            this.MaxRangeNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MaxRangeNUD.Properties.Mask.EditMask = "d";
            this.MaxRangeNUD.Size = new System.Drawing.Size(120, 24);
            this.MaxRangeNUD.TabIndex = 37;
            this.MaxRangeNUD.ValueChanged += new System.EventHandler(this.MaxRangeNUD_ValueChanged);
            // 
            // MinRangeNUD
            // 
            this.MinRangeNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MinRangeNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MinRangeNUD.Location = new System.Drawing.Point(176, 64);
            this.MinRangeNUD.Name = "MinRangeNUD";
            this.MinRangeNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MinRangeNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MinRangeNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MinRangeNUD.Properties.AutoHeight = false;
            this.MinRangeNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MinRangeNUD.Properties.Mask.EditMask = "d";
            this.MinRangeNUD.Size = new System.Drawing.Size(120, 24);
            this.MinRangeNUD.TabIndex = 38;
            this.MinRangeNUD.ValueChanged += new System.EventHandler(this.MinRangeNUD_ValueChanged);
            // 
            // MaxRangeVarCB
            // 
            this.MaxRangeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MaxRangeVarCB.fArray = false;
            this.MaxRangeVarCB.fBool = false;
            this.MaxRangeVarCB.fByte = true;
            this.MaxRangeVarCB.fChar = true;
            this.MaxRangeVarCB.fDWord = true;
            this.MaxRangeVarCB.fFloat = false;
            this.MaxRangeVarCB.fInt = true;
            this.MaxRangeVarCB.fLong = true;
            this.MaxRangeVarCB.fString = false;
            this.MaxRangeVarCB.fWord = true;
            this.MaxRangeVarCB.Location = new System.Drawing.Point(176, 32);
            this.MaxRangeVarCB.Name = "MaxRangeVarCB";
            this.MaxRangeVarCB.Project = null;
            this.MaxRangeVarCB.Size = new System.Drawing.Size(120, 24);
            this.MaxRangeVarCB.TabIndex = 32;
            this.MaxRangeVarCB.ChoiceChanged += new System.EventHandler(this.MaxRangeVarCB_ChoiceChanged);
            // 
            // MinRangeVarCB
            // 
            this.MinRangeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MinRangeVarCB.fArray = false;
            this.MinRangeVarCB.fBool = false;
            this.MinRangeVarCB.fByte = true;
            this.MinRangeVarCB.fChar = true;
            this.MinRangeVarCB.fDWord = true;
            this.MinRangeVarCB.fFloat = false;
            this.MinRangeVarCB.fInt = true;
            this.MinRangeVarCB.fLong = true;
            this.MinRangeVarCB.fString = false;
            this.MinRangeVarCB.fWord = true;
            this.MinRangeVarCB.Location = new System.Drawing.Point(176, 64);
            this.MinRangeVarCB.Name = "MinRangeVarCB";
            this.MinRangeVarCB.Project = null;
            this.MinRangeVarCB.Size = new System.Drawing.Size(120, 24);
            this.MinRangeVarCB.TabIndex = 36;
            this.MinRangeVarCB.ChoiceChanged += new System.EventHandler(this.MinRangeVarCB_ChoiceChanged);
            // 
            // View_CircleDialValue
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.ValueGB);
            this.Name = "View_CircleDialValue";
            this.Size = new System.Drawing.Size(488, 184);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.View_CircleDialValue_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.ValueGB)).EndInit();
            this.ValueGB.ResumeLayout(false);
            this.ValueGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IsShowFigureCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsRevrerseCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DotPositionNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LengthNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNUD.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion


        #region 屬性
        /// <summary>
        /// 控制項
        /// </summary>
        public BaseComponent Component
        {
            get { return this._Component; }
        }

        public Design.IDesignSurface ds
        {
            get
            {
                return _ds;
            }
        }

        #endregion

        #region 儲存
        /// <summary>
        /// Fills the editors from the current component. _Component is nulled during the load so
        /// the ValueChanged and SelectedIndexChanged events it raises return early and do not write
        /// back, redraw or mark the project unsaved; it is restored afterwards.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent backup = _Component;
            _Component = null;
            UpdateData(backup);
            _Component = backup;
        }
        #endregion

        #region 取得元件設定值 DataSource
        /// <summary>
        /// Only stores the surface and component; the editors are not refreshed until UpdateData is
        /// called.
        /// </summary>
        public void DataSource(Project.IProject project, BaseComponent source, Design.IDesignSurface ds)
        {
            _ds = ds;
            if (_Component != source)
            {
                _Component = source;
            }
        }
        #endregion

        #region 更新資料 UpdateData
        /// <summary>
        /// Does nothing when there is no component. Values come from the dial's PropScale: type
        /// indexes, constants, variable IDs, digit settings, color, flags and font.
        /// </summary>
        private void UpdateData(BaseComponent source)
        {
            if (source == null)
                return;

            SF_CircleDial SourceCD = source as SF_CircleDial;
            //基本數值的哪裡設定
            this.MaxRangeCB.SelectedIndex = SourceCD.PropScale.MaxType;
            // The spin edit's bounds are widened to the whole int range before the stored constant
            // is assigned.
            this.MaxRangeNUD.Properties.MaxValue = int.MaxValue;
            this.MaxRangeNUD.Properties.MinValue = int.MinValue;
            this.MaxRangeNUD.Value = SourceCD.PropScale.Max_Constant;
            this.MaxRangeVarCB.Project = Service.ProjectService.Projects.CurrentProject;
            this.MaxRangeVarCB.ChoiceVarId = SourceCD.PropScale.MaxVarID.ID;

            this.MinRangeCB.SelectedIndex = SourceCD.PropScale.MinType;
            this.MinRangeNUD.Properties.MaxValue = int.MaxValue;
            this.MinRangeNUD.Properties.MinValue = int.MinValue;
            this.MinRangeNUD.Value = SourceCD.PropScale.Min_Constant;
            this.MinRangeVarCB.Project = Service.ProjectService.Projects.CurrentProject;
            this.MinRangeVarCB.ChoiceVarId = SourceCD.PropScale.MinVarID.ID;

            // The stored digit count and decimal position are cast to decimal for the spin edits,
            // whose designer ranges are 1..5 and at most 4.
            this.LengthNUD.Value = (decimal)SourceCD.PropScale.FigureLength;
            this.DotPositionNUD.Value = (decimal)SourceCD.PropScale.DotPosition;

            this.TextColorCB.SelectColor = SourceCD.PropScale.TextColor;
            this.IsRevrerseCK.Checked = SourceCD.PropScale.IsRevrerse;
            this.IsShowFigureCK.Checked = SourceCD.PropScale.IsShowFigure;

            this.fontControl1.SelectFont = SourceCD.PropScale.PropFont.Font;
        }

        /// <summary>
        /// 取得所有endvalues
        /// </summary>
        /// <param name="dial"></param>
        /// <returns></returns>
        private decimal[] GetAllEndValue(SF_CircleDial dial)
        {
            // Copies the first AreaCount entries of EndValue into a new array. The range handlers
            // loop over this copy while they write clamped values into EndValue itself.
            decimal[] retdec = new decimal[dial.PropArea.AreaCount];

            for (int sj = 0; sj < retdec.Length; sj++)
            {
                retdec[sj] = dial.PropArea.EndValue[sj];
            }

            return retdec;
        }




        /// <summary>
        /// 字型
        /// </summary>
        /// <param name="Font">Font</param>
        /// <returns>回傳字型、大小、粗體、斜體之相關資訊</returns>
        private string GetTBText(Font Font)
        {
            // Builds a localized summary such as "Font : Courier New，Size : 12，FontStyle :
            // <style>。" from resource keys. Bold with italic is tested first so the combined key
            // wins over the single ones.
            string Str = RM.GetString("Font") + " : " + Font.Name;
            Str = Str + "，";
            Str = Str + RM.GetString("Size") + " : " + Font.Size.ToString();
            Str = Str + "，";
            Str = Str + RM.GetString("FontStyle") + " : ";
            if ((Font.Bold) && (Font.Italic))
            {
                Str = Str + RM.GetString("Boldface/Italic");
            }
            else if (Font.Bold)
            {
                Str = Str + RM.GetString("Boldface");
            }
            else if (Font.Italic)
            {
                Str = Str + RM.GetString("Italic");
            }
            else
            {
                Str = Str + RM.GetString("Criterion");
            }
            Str = Str + "。";
            return Str;
        }

        #endregion

        #region 控制項事件

        #region 動態調整GroupControl之Y軸位置
        private void View_CircleDialValue_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
        }
        #endregion


        #region 元件設定-最大值相關設定
        /// <summary>
        /// HI-Scale (Constant or Variable)類型改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxRangeCB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //max
            switch (this.MaxRangeCB.SelectedIndex)
            {
                // Index 0 shows the constant spin edit and index 1 the variable combo; any other
                // index leaves visibility as it is. This switch runs before the component check,
                // so it also updates visibility while UpdateData loads.
                case 0:
                    this.MaxRangeNUD.Visible = true;
                    this.MaxRangeVarCB.Visible = false;
                    break;
                case 1:
                    this.MaxRangeNUD.Visible = false;
                    this.MaxRangeVarCB.Visible = true;
                    break;
            }

            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            //基本數值要更動
            if (this.MaxRangeCB.SelectedIndex == 0 && this.MinRangeCB.SelectedIndex == 0)
            {
                // Only when both bounds are constants: a max below the min is pushed to min + 10,
                // e.g. min 50 and max 20 gives max 60. Assigning the spin edit raises
                // MaxRangeNUD_ValueChanged, which stores it and clamps the area end values as
                // well.
                if (this.MaxRangeNUD.Value < this.MinRangeNUD.Value)
                {
                    this.MaxRangeNUD.Value = this.MinRangeNUD.Value + 10;
                }
            }
            // The constant is stored even when the type is variable, so it is kept for a later
            // switch back to constant.
            sfcd.PropScale.Max_Constant = this.MaxRangeNUD.Value;
            sfcd.PropScale.MaxType = this.MaxRangeCB.SelectedIndex; ;
            ds.RedrawContent(true);

            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// HI-Scale Variable 選擇的變數改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxRangeVarCB_ChoiceChanged(object sender, System.EventArgs e)
        {
            // Stores both the ID and the name of the chosen variable as the dial's upper bound.
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            sfcd.PropScale.MaxVarID.ID = MaxRangeVarCB.ChoiceVarId;
            sfcd.PropScale.MaxVarID.Name = MaxRangeVarCB.ChoiceVarName;
            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// HI-Scale Constant 需要
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MaxRangeNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;

            // Checked only when the min is a constant. Max must be strictly above min, so min 0
            // and max 0 becomes max 10; that assignment raises this handler again with 10, which
            // passes.
            if (this.MinRangeCB.SelectedIndex == 0)
            {
                if (this.MaxRangeNUD.Value <= this.MinRangeNUD.Value)
                {
                    this.MaxRangeNUD.Value = this.MinRangeNUD.Value + 10;
                }
                decimal[] alldec = this.GetAllEndValue(sfcd);

                int sn = 0;
                // Area end values above the new max are lowered to it, e.g. end values 30, 80, 120
                // with max 100 become 30, 80, 100.
                foreach (decimal nowdec in alldec)
                {
                    if (this.MaxRangeNUD.Value < nowdec)
                        sfcd.PropArea.EndValue[sn] = this.MaxRangeNUD.Value;
                    sn++;
                }

            }
            sfcd.PropScale.Max_Constant = this.MaxRangeNUD.Value;

            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;

        }
        #endregion

        #region 元件設定-最小值相關設定
        /// <summary>
        /// Low-Scale (Constant or Variable) 類型改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MinRangeCB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //min 
            switch (this.MinRangeCB.SelectedIndex)
            {
                case 0:
                    this.MinRangeNUD.Visible = true;
                    this.MinRangeVarCB.Visible = false;
                    break;
                case 1:
                    this.MinRangeNUD.Visible = false;
                    this.MinRangeVarCB.Visible = true;
                    break;
            }

            // Same steps as the max handler, with the min as the value that gets corrected.
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            if (this.MaxRangeCB.SelectedIndex == 0 && this.MinRangeCB.SelectedIndex == 0)
            {
                //基本數值要更動
                if (this.MaxRangeNUD.Value < this.MinRangeNUD.Value)
                {
                    // A min above the max is pulled to max − 10, e.g. max 20 and min 50 gives min
                    // 10.
                    this.MinRangeNUD.Value = this.MaxRangeNUD.Value - 10;
                }
            }
            sfcd.PropScale.Min_Constant = this.MinRangeNUD.Value;
            sfcd.PropScale.MinType = this.MinRangeCB.SelectedIndex;

            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Low-Scale Variable 選擇的變數改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MinRangeVarCB_ChoiceChanged(object sender, System.EventArgs e)
        {
            // Stores both the ID and the name of the chosen variable as the dial's lower bound.
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            sfcd.PropScale.MinVarID.ID = this.MinRangeVarCB.ChoiceVarId;
            sfcd.PropScale.MinVarID.Name = this.MinRangeVarCB.ChoiceVarName;

            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// Low-Scale Constant 需要
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MinRangeNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;

            // Checked only when the max is a constant. Min must be strictly below max, so max 100
            // and min 100 becomes min 90; that assignment raises this handler again with the
            // corrected value.
            if (this.MaxRangeCB.SelectedIndex == 0)
            {
                if (this.MaxRangeNUD.Value <= this.MinRangeNUD.Value)
                {
                    this.MinRangeNUD.Value = this.MaxRangeNUD.Value - 10;
                }

                decimal[] alldec = this.GetAllEndValue(sfcd);


                int sn = 0;
                // Area end values below the new min are raised to it, e.g. min 40 with end values
                // 30, 80 gives 40, 80.
                foreach (decimal nowdec in alldec)
                {
                    if (this.MinRangeNUD.Value > nowdec)
                        sfcd.PropArea.EndValue[sn] = this.MinRangeNUD.Value;
                    sn++;
                }
            }
            sfcd.PropScale.Min_Constant = this.MinRangeNUD.Value;

            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }
        #endregion

        #region 元件設定-顯示 事件設定
        /// <summary>
        /// 顯示於儀表板上數字。長度改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LengthNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            // The digit count must stay above the decimal position. Lowering the count to 2 while
            // the position is 3 moves the position to 1; the count's minimum of 1 keeps the
            // position at 0 or more. That assignment raises DotPositionNUD_ValueChanged, which
            // stores the new position.
            if (this.LengthNUD.Value <= this.DotPositionNUD.Value)
            {
                this.DotPositionNUD.Value = this.LengthNUD.Value - 1;

            }
            sfcd.PropScale.FigureLength = Convert.ToInt32(this.LengthNUD.Value);

            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary> 
        /// 顯示位數改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DotPositionNUD_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            // Raising the decimal position to 4 while the count is 3 sets the count to 5. The
            // position's maximum of 4 keeps the count within its own maximum of 5.
            if (this.LengthNUD.Value <= this.DotPositionNUD.Value)
            {
                this.LengthNUD.Value = this.DotPositionNUD.Value + 1;

            }
            sfcd.PropScale.DotPosition = Convert.ToInt32(this.DotPositionNUD.Value);
            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }



        /// <summary>
        /// 按下字體設定按鍵
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBT_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 指定文字顏色改變
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextColorCB_OnColorChange(object sender, System.EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            // The picked color is converted with the component's ColorType and written back into
            // the button, so the button and PropScale.TextColor hold the same converted color.
            TextColorCB.SelectColor = ImageProcess.ColorConvert(TextColorCB.SelectColor, Component.ColorType);
            sfcd.PropScale.TextColor = TextColorCB.SelectColor;
            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// 是否反向判斷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsRevrerseCK_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            sfcd.PropScale.IsRevrerse = this.IsRevrerseCK.Checked;
            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }

        /// <summary>
        /// 是否顯示數字判斷
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsShowFigureCK_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            sfcd.PropScale.IsShowFigure = this.IsShowFigureCK.Checked;
            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }
        #endregion

        #endregion

        #region 語系變換
        public void RedrawAllContent()
        {

            IPropertyService PS = (IPropertyService)ServiceManager.GetService("PropertyService");

            // The resource base name is the prefix followed by the UI language, read from the
            // executing assembly.
            string space = ResourceSpace +
                    Service.ServiceManager.WorkbenchService.UiLanguage;
            RM = new System.Resources.ResourceManager(
                space
                , GetType().Assembly);



            this.ValueGB.Text = RM.GetString("Value");
            this.IsRevrerseCK.Text = RM.GetString("IsReverse");
            this.IsShowFigureCK.Text = RM.GetString("IsShow");
            // Labels are matched in the order they were added to ValueGB.Controls, counting down
            // from 6: labelControl6 gets VLabel6, then labelControl5, labelControl4 and
            // labelControl3, then MinLB gets VLabel2 and MaxLB VLabel1. Reordering the
            // Controls.Add calls changes this mapping.
            int labelNumber = 6;
            foreach (Control ctl in this.ValueGB.Controls)
            {
                if (ctl is DevExpress.XtraEditors.LabelControl)
                {
                    string LBstr = "VLabel" + Convert.ToString(labelNumber);
                    ctl.Text = RM.GetString(LBstr);
                    labelNumber--;

                }
                if (ctl is DevExpress.XtraEditors.ComboBoxEdit)
                {
                    // The selected index is saved before the items are cleared and refilled with
                    // Type1 and Type2, then restored. Index 0 stays the constant choice and 1 the
                    // variable choice, matching the visibility switches.
                    int sint = ((DevExpress.XtraEditors.ComboBoxEdit)ctl).SelectedIndex;
                    ((DevExpress.XtraEditors.ComboBoxEdit)ctl).Properties.Items.Clear();
                    for (int i = 0; i < 2; i++)
                    {
                        string str = "Type" + Convert.ToString(i + 1);
                        ((DevExpress.XtraEditors.ComboBoxEdit)ctl).Properties.Items.Add(RM.GetString(str));

                    }
                    ((DevExpress.XtraEditors.ComboBoxEdit)ctl).SelectedIndex = sint;
                }
            }

        }
        #endregion

        /// <summary>
        /// Stores the selected font in the dial's PropFont, then redraws and marks the project
        /// unsaved like the other handlers.
        /// </summary>
        private void fontControl1_SelectFontChanged(object sender, EventArgs e)
        {
            if (this.Component == null) return;
            SF_CircleDial sfcd = this._Component as SF_CircleDial;
            sfcd.PropScale.PropFont.Font = this.fontControl1.SelectFont;
            ds.RedrawContent(true);
            if (this.Component.DesignerHost.Project != null)
                this.Component.DesignerHost.Project.ProjectSaved = false;
        }
    }
}
