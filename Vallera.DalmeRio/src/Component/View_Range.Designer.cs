namespace Vallera.DalmeRio.Component
{
    partial class View_Range
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.RangeCK = new DevExpress.XtraEditors.CheckEdit();
            this.RangeSetPanel = new DevExpress.XtraEditors.PanelControl();
            this.SetColorPanel = new DevExpress.XtraEditors.PanelControl();
            this.MinGB = new DevExpress.XtraEditors.GroupControl();
            this.MinBackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            this.MinBackCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MinForceCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MinBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MinForceColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxGB = new DevExpress.XtraEditors.GroupControl();
            this.MaxBackTransparentCK = new DevExpress.XtraEditors.CheckEdit();
            this.MaxBackCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MaxForceCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MaxBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxForceColorLB = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.RangeGB = new DevExpress.XtraEditors.GroupControl();
            this.sF_SpinEdit2 = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.MinRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MinLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MaxLB = new DevExpress.XtraEditors.LabelControl();
            this.MinRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            this.sF_SpinEdit1 = new Vallera.DalmeRio.UI.SF_SpinEdit();
            this.MaxRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeSetPanel)).BeginInit();
            this.RangeSetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SetColorPanel)).BeginInit();
            this.SetColorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinGB)).BeginInit();
            this.MinGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinBackTransparentCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxGB)).BeginInit();
            this.MaxGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxBackTransparentCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RangeGB)).BeginInit();
            this.RangeGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.RangeCK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(568, 32);
            this.panel1.TabIndex = 25;
            // 
            // RangeCK
            // 
            this.RangeCK.EditValue = true;
            this.RangeCK.Location = new System.Drawing.Point(8, 8);
            this.RangeCK.Name = "RangeCK";
            this.RangeCK.Properties.Caption = "啟用";
            this.RangeCK.Size = new System.Drawing.Size(144, 19);
            this.RangeCK.TabIndex = 0;
            this.RangeCK.CheckedChanged += new System.EventHandler(this.ReadCK_CheckedChanged);
            // 
            // RangeSetPanel
            // 
            this.RangeSetPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.RangeSetPanel.Controls.Add(this.SetColorPanel);
            this.RangeSetPanel.Controls.Add(this.panelControl3);
            this.RangeSetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RangeSetPanel.Location = new System.Drawing.Point(0, 32);
            this.RangeSetPanel.Name = "RangeSetPanel";
            this.RangeSetPanel.Size = new System.Drawing.Size(568, 216);
            this.RangeSetPanel.TabIndex = 26;
            // 
            // SetColorPanel
            // 
            this.SetColorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SetColorPanel.Controls.Add(this.MinGB);
            this.SetColorPanel.Controls.Add(this.MaxGB);
            this.SetColorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SetColorPanel.Location = new System.Drawing.Point(216, 0);
            this.SetColorPanel.Name = "SetColorPanel";
            this.SetColorPanel.Size = new System.Drawing.Size(352, 216);
            this.SetColorPanel.TabIndex = 2;
            // 
            // MinGB
            // 
            this.MinGB.Controls.Add(this.MinBackTransparentCK);
            this.MinGB.Controls.Add(this.MinBackCB);
            this.MinGB.Controls.Add(this.MinForceCB);
            this.MinGB.Controls.Add(this.MinBackColorLB);
            this.MinGB.Controls.Add(this.MinForceColorLB);
            this.MinGB.Location = new System.Drawing.Point(8, 112);
            this.MinGB.Name = "MinGB";
            this.MinGB.Size = new System.Drawing.Size(336, 96);
            this.MinGB.TabIndex = 1;
            this.MinGB.Text = "低於最小值";
            // 
            // MinBackTransparentCK
            // 
            this.MinBackTransparentCK.Location = new System.Drawing.Point(247, 54);
            this.MinBackTransparentCK.Name = "MinBackTransparentCK";
            this.MinBackTransparentCK.Properties.Caption = "Transparent";
            this.MinBackTransparentCK.Size = new System.Drawing.Size(94, 19);
            this.MinBackTransparentCK.TabIndex = 18;
            this.MinBackTransparentCK.CheckedChanged += new System.EventHandler(this.MinBackTransparentCK_CheckedChanged);
            // 
            // MinBackCB
            // 
            this.MinBackCB.Location = new System.Drawing.Point(111, 64);
            this.MinBackCB.Name = "MinBackCB";
            this.MinBackCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MinBackCB.Size = new System.Drawing.Size(104, 24);
            this.MinBackCB.TabIndex = 17;
            this.MinBackCB.OnColorChanged += new System.EventHandler(this.MinBackCB_OnColorChange);
            // 
            // MinForceCB
            // 
            this.MinForceCB.Location = new System.Drawing.Point(111, 32);
            this.MinForceCB.Name = "MinForceCB";
            this.MinForceCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MinForceCB.Size = new System.Drawing.Size(104, 24);
            this.MinForceCB.TabIndex = 16;
            this.MinForceCB.OnColorChanged += new System.EventHandler(this.MinForceCB_OnColorChange);
            // 
            // MinBackColorLB
            // 
            this.MinBackColorLB.Appearance.Options.UseTextOptions = true;
            this.MinBackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinBackColorLB.Location = new System.Drawing.Point(16, 69);
            this.MinBackColorLB.Name = "MinBackColorLB";
            this.MinBackColorLB.Size = new System.Drawing.Size(36, 14);
            this.MinBackColorLB.TabIndex = 2;
            this.MinBackColorLB.Text = "背景色";
            // 
            // MinForceColorLB
            // 
            this.MinForceColorLB.Appearance.Options.UseTextOptions = true;
            this.MinForceColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinForceColorLB.Location = new System.Drawing.Point(16, 37);
            this.MinForceColorLB.Name = "MinForceColorLB";
            this.MinForceColorLB.Size = new System.Drawing.Size(36, 14);
            this.MinForceColorLB.TabIndex = 1;
            this.MinForceColorLB.Text = "前景色";
            // 
            // MaxGB
            // 
            this.MaxGB.Controls.Add(this.MaxBackTransparentCK);
            this.MaxGB.Controls.Add(this.MaxBackCB);
            this.MaxGB.Controls.Add(this.MaxForceCB);
            this.MaxGB.Controls.Add(this.MaxBackColorLB);
            this.MaxGB.Controls.Add(this.MaxForceColorLB);
            this.MaxGB.Location = new System.Drawing.Point(8, 8);
            this.MaxGB.Name = "MaxGB";
            this.MaxGB.Size = new System.Drawing.Size(336, 96);
            this.MaxGB.TabIndex = 0;
            this.MaxGB.Text = "超出最大值";
            // 
            // MaxBackTransparentCK
            // 
            this.MaxBackTransparentCK.Location = new System.Drawing.Point(242, 55);
            this.MaxBackTransparentCK.Name = "MaxBackTransparentCK";
            this.MaxBackTransparentCK.Properties.Caption = "Transparent";
            this.MaxBackTransparentCK.Size = new System.Drawing.Size(94, 19);
            this.MaxBackTransparentCK.TabIndex = 18;
            this.MaxBackTransparentCK.CheckedChanged += new System.EventHandler(this.MaxBackTransparentCK_CheckedChanged);
            // 
            // MaxBackCB
            // 
            this.MaxBackCB.Location = new System.Drawing.Point(111, 64);
            this.MaxBackCB.Name = "MaxBackCB";
            this.MaxBackCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MaxBackCB.Size = new System.Drawing.Size(104, 24);
            this.MaxBackCB.TabIndex = 17;
            this.MaxBackCB.OnColorChanged += new System.EventHandler(this.MaxBackCB_OnColorChange);
            // 
            // MaxForceCB
            // 
            this.MaxForceCB.Location = new System.Drawing.Point(111, 32);
            this.MaxForceCB.Name = "MaxForceCB";
            this.MaxForceCB.SelectColor = System.Drawing.SystemColors.Control;
            this.MaxForceCB.Size = new System.Drawing.Size(104, 24);
            this.MaxForceCB.TabIndex = 16;
            this.MaxForceCB.OnColorChanged += new System.EventHandler(this.MaxForceCB_OnColorChange);
            // 
            // MaxBackColorLB
            // 
            this.MaxBackColorLB.Appearance.Options.UseTextOptions = true;
            this.MaxBackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MaxBackColorLB.Location = new System.Drawing.Point(16, 68);
            this.MaxBackColorLB.Name = "MaxBackColorLB";
            this.MaxBackColorLB.Size = new System.Drawing.Size(36, 14);
            this.MaxBackColorLB.TabIndex = 2;
            this.MaxBackColorLB.Text = "背景色";
            // 
            // MaxForceColorLB
            // 
            this.MaxForceColorLB.Appearance.Options.UseTextOptions = true;
            this.MaxForceColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MaxForceColorLB.Location = new System.Drawing.Point(16, 36);
            this.MaxForceColorLB.Name = "MaxForceColorLB";
            this.MaxForceColorLB.Size = new System.Drawing.Size(36, 14);
            this.MaxForceColorLB.TabIndex = 1;
            this.MaxForceColorLB.Text = "前景色";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.RangeGB);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(216, 216);
            this.panelControl3.TabIndex = 1;
            // 
            // RangeGB
            // 
            this.RangeGB.Controls.Add(this.sF_SpinEdit2);
            this.RangeGB.Controls.Add(this.MinRangeCB);
            this.RangeGB.Controls.Add(this.MinLB);
            this.RangeGB.Controls.Add(this.MaxRangeCB);
            this.RangeGB.Controls.Add(this.MaxLB);
            this.RangeGB.Controls.Add(this.MinRangeVarCB);
            this.RangeGB.Controls.Add(this.sF_SpinEdit1);
            this.RangeGB.Controls.Add(this.MaxRangeVarCB);
            this.RangeGB.Location = new System.Drawing.Point(8, 8);
            this.RangeGB.Name = "RangeGB";
            this.RangeGB.Size = new System.Drawing.Size(200, 200);
            this.RangeGB.TabIndex = 0;
            this.RangeGB.Text = "範圍設定";
            // 
            // sF_SpinEdit2
            // 
            this.sF_SpinEdit2.DecimalPlaces = 0;
            this.sF_SpinEdit2.Increment = 1;
            this.sF_SpinEdit2.Location = new System.Drawing.Point(80, 160);
            this.sF_SpinEdit2.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sF_SpinEdit2.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sF_SpinEdit2.Name = "sF_SpinEdit2";
            this.sF_SpinEdit2.ShowTooltips = true;
            this.sF_SpinEdit2.Size = new System.Drawing.Size(104, 24);
            this.sF_SpinEdit2.TabIndex = 26;
            this.sF_SpinEdit2.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.sF_SpinEdit2.ValueType = Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.sF_SpinEdit2.ParseEditorValueError += new System.EventHandler(this.sF_SpinEdit2_ParseEditorValueError);
            this.sF_SpinEdit2.ValueChanged += new System.EventHandler(this.MinRangeNUD_ValueChanged);
            this.sF_SpinEdit2.OnShowPopup += new System.EventHandler(this.sF_SpinEdit1_OnShowPopup);
            this.sF_SpinEdit2.OnClosePopup += new System.EventHandler(this.sF_SpinEdit1_OnClosePopup);
            // 
            // MinRangeCB
            // 
            this.MinRangeCB.Location = new System.Drawing.Point(80, 128);
            this.MinRangeCB.Name = "MinRangeCB";
            this.MinRangeCB.Properties.AutoHeight = false;
            this.MinRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MinRangeCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變數"});
            this.MinRangeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MinRangeCB.Size = new System.Drawing.Size(104, 24);
            this.MinRangeCB.TabIndex = 22;
            this.MinRangeCB.SelectedIndexChanged += new System.EventHandler(this.ReadMinCB_SelectedIndexChanged);
            // 
            // MinLB
            // 
            this.MinLB.Appearance.Options.UseTextOptions = true;
            this.MinLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinLB.Location = new System.Drawing.Point(16, 133);
            this.MinLB.Name = "MinLB";
            this.MinLB.Size = new System.Drawing.Size(47, 14);
            this.MinLB.TabIndex = 21;
            this.MinLB.Text = "Minimum";
            // 
            // MaxRangeCB
            // 
            this.MaxRangeCB.Location = new System.Drawing.Point(80, 32);
            this.MaxRangeCB.Name = "MaxRangeCB";
            this.MaxRangeCB.Properties.AutoHeight = false;
            this.MaxRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MaxRangeCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變數"});
            this.MaxRangeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MaxRangeCB.Size = new System.Drawing.Size(104, 24);
            this.MaxRangeCB.TabIndex = 1;
            this.MaxRangeCB.SelectedIndexChanged += new System.EventHandler(this.ReadMaxCB_SelectedIndexChanged);
            // 
            // MaxLB
            // 
            this.MaxLB.Appearance.Options.UseTextOptions = true;
            this.MaxLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MaxLB.Location = new System.Drawing.Point(16, 37);
            this.MaxLB.Name = "MaxLB";
            this.MaxLB.Size = new System.Drawing.Size(50, 14);
            this.MaxLB.TabIndex = 0;
            this.MaxLB.Text = "Maximum";
            // 
            // MinRangeVarCB
            // 
            this.MinRangeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MinRangeVarCB.fArray = false;
            this.MinRangeVarCB.fBool = false;
            this.MinRangeVarCB.fByte = true;
            this.MinRangeVarCB.fChar = true;
            this.MinRangeVarCB.fDWord = true;
            this.MinRangeVarCB.fFloat = true;
            this.MinRangeVarCB.fInt = true;
            this.MinRangeVarCB.fLong = true;
            this.MinRangeVarCB.fString = false;
            this.MinRangeVarCB.fWord = true;
            this.MinRangeVarCB.Location = new System.Drawing.Point(80, 160);
            this.MinRangeVarCB.Name = "MinRangeVarCB";
            this.MinRangeVarCB.Project = null;
            this.MinRangeVarCB.Size = new System.Drawing.Size(104, 24);
            this.MinRangeVarCB.TabIndex = 23;
            this.MinRangeVarCB.ChoiceChanged += new System.EventHandler(this.MinRangeVarCB_ChoiceChanged);
            // 
            // sF_SpinEdit1
            // 
            this.sF_SpinEdit1.DecimalPlaces = 0;
            this.sF_SpinEdit1.Increment = 1;
            this.sF_SpinEdit1.Location = new System.Drawing.Point(80, 64);
            this.sF_SpinEdit1.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sF_SpinEdit1.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sF_SpinEdit1.Name = "sF_SpinEdit1";
            this.sF_SpinEdit1.ShowTooltips = true;
            this.sF_SpinEdit1.Size = new System.Drawing.Size(104, 24);
            this.sF_SpinEdit1.TabIndex = 25;
            this.sF_SpinEdit1.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.sF_SpinEdit1.ValueType = Vallera.DalmeRio.UI.SpinEditValueType.Decimal;
            this.sF_SpinEdit1.ParseEditorValueError += new System.EventHandler(this.sF_SpinEdit2_ParseEditorValueError);
            this.sF_SpinEdit1.ValueChanged += new System.EventHandler(this.MaxRangeNUD_ValueChanged);
            this.sF_SpinEdit1.OnShowPopup += new System.EventHandler(this.sF_SpinEdit1_OnShowPopup);
            this.sF_SpinEdit1.OnClosePopup += new System.EventHandler(this.sF_SpinEdit1_OnClosePopup);
            // 
            // MaxRangeVarCB
            // 
            this.MaxRangeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MaxRangeVarCB.fArray = false;
            this.MaxRangeVarCB.fBool = false;
            this.MaxRangeVarCB.fByte = true;
            this.MaxRangeVarCB.fChar = true;
            this.MaxRangeVarCB.fDWord = true;
            this.MaxRangeVarCB.fFloat = true;
            this.MaxRangeVarCB.fInt = true;
            this.MaxRangeVarCB.fLong = true;
            this.MaxRangeVarCB.fString = false;
            this.MaxRangeVarCB.fWord = true;
            this.MaxRangeVarCB.Location = new System.Drawing.Point(80, 64);
            this.MaxRangeVarCB.Name = "MaxRangeVarCB";
            this.MaxRangeVarCB.Project = null;
            this.MaxRangeVarCB.Size = new System.Drawing.Size(100, 24);
            this.MaxRangeVarCB.TabIndex = 20;
            this.MaxRangeVarCB.ChoiceChanged += new System.EventHandler(this.MaxRangeVarCB_ChoiceChanged);
            // 
            // View_Range
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.RangeSetPanel);
            this.Controls.Add(this.panel1);
            this.Name = "View_Range";
            this.Size = new System.Drawing.Size(568, 248);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RangeCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeSetPanel)).EndInit();
            this.RangeSetPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SetColorPanel)).EndInit();
            this.SetColorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MinGB)).EndInit();
            this.MinGB.ResumeLayout(false);
            this.MinGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinBackTransparentCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxGB)).EndInit();
            this.MaxGB.ResumeLayout(false);
            this.MaxGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxBackTransparentCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RangeGB)).EndInit();
            this.RangeGB.ResumeLayout(false);
            this.RangeGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.CheckEdit RangeCK;
        private DevExpress.XtraEditors.PanelControl RangeSetPanel;
        private DevExpress.XtraEditors.GroupControl RangeGB;
        private DevExpress.XtraEditors.LabelControl MaxLB;
        private DevExpress.XtraEditors.ComboBoxEdit MaxRangeCB;
        private Vallera.DalmeRio.VarComboBox MaxRangeVarCB;
        private DevExpress.XtraEditors.LabelControl MinLB;
        private DevExpress.XtraEditors.ComboBoxEdit MinRangeCB;
        private Vallera.DalmeRio.VarComboBox MinRangeVarCB;
        private DevExpress.XtraEditors.PanelControl SetColorPanel;
        private DevExpress.XtraEditors.GroupControl MaxGB;
        private DevExpress.XtraEditors.LabelControl MaxForceColorLB;
        private DevExpress.XtraEditors.LabelControl MaxBackColorLB;
        private Vallera.DalmeRio.UI.ColorButtonEx MaxForceCB;
        private Vallera.DalmeRio.UI.ColorButtonEx MaxBackCB;
        private DevExpress.XtraEditors.CheckEdit MaxBackTransparentCK;
        private DevExpress.XtraEditors.GroupControl MinGB;
        private DevExpress.XtraEditors.CheckEdit MinBackTransparentCK;
        private Vallera.DalmeRio.UI.ColorButtonEx MinBackCB;
        private Vallera.DalmeRio.UI.ColorButtonEx MinForceCB;
        private DevExpress.XtraEditors.LabelControl MinBackColorLB;
        private DevExpress.XtraEditors.LabelControl MinForceColorLB;
        private Vallera.DalmeRio.UI.SF_SpinEdit sF_SpinEdit1;
        private Vallera.DalmeRio.UI.SF_SpinEdit sF_SpinEdit2;
    }
}
