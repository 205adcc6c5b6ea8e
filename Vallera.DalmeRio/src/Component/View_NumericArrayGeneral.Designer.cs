namespace Vallera.DalmeRio.Component
{
    partial class View_NumericArrayGeneral
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(View_NumericArrayGeneral));
            this.ColumnGB = new DevExpress.XtraEditors.GroupControl();
            this.RefreashHeightBT = new DevExpress.XtraEditors.SimpleButton();
            this.ColumnSE = new DevExpress.XtraEditors.SpinEdit();
            this.RowSE = new DevExpress.XtraEditors.SpinEdit();
            this.LineColorLB = new DevExpress.XtraEditors.LabelControl();
            this.LineColorCB = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.RowLB = new DevExpress.XtraEditors.LabelControl();
            this.RefreashWidthBT = new DevExpress.XtraEditors.SimpleButton();
            this.ColumnLB = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.FillzeroCK = new DevExpress.XtraEditors.CheckEdit();
            this.DotPosition = new DevExpress.XtraEditors.SpinEdit();
            this.numLength = new DevExpress.XtraEditors.SpinEdit();
            this.FormatTypeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DotSitLB = new DevExpress.XtraEditors.LabelControl();
            this.LengthLB = new DevExpress.XtraEditors.LabelControl();
            this.ShowTypeLB = new DevExpress.XtraEditors.LabelControl();
            this.TypeChoiceGB = new DevExpress.XtraEditors.GroupControl();
            this.VarCB = new Vallera.DalmeRio.VarComboBox();
            this.VarLB = new DevExpress.XtraEditors.LabelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnGB)).BeginInit();
            this.ColumnGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnSE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowSE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillzeroCK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DotPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormatTypeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeChoiceGB)).BeginInit();
            this.TypeChoiceGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ColumnGB
            // 
            this.ColumnGB.Controls.Add(this.RefreashHeightBT);
            this.ColumnGB.Controls.Add(this.ColumnSE);
            this.ColumnGB.Controls.Add(this.RowSE);
            this.ColumnGB.Controls.Add(this.LineColorLB);
            this.ColumnGB.Controls.Add(this.LineColorCB);
            this.ColumnGB.Controls.Add(this.RowLB);
            this.ColumnGB.Controls.Add(this.RefreashWidthBT);
            this.ColumnGB.Controls.Add(this.ColumnLB);
            this.ColumnGB.Controls.Add(this.labelControl1);
            this.ColumnGB.Controls.Add(this.imageComboBoxEdit1);
            this.ColumnGB.Location = new System.Drawing.Point(264, 8);
            this.ColumnGB.Name = "ColumnGB";
            this.ColumnGB.Size = new System.Drawing.Size(248, 224);
            this.ColumnGB.TabIndex = 32;
            this.ColumnGB.Text = "Data Fields";
            // 
            // RefreashHeightBT
            // 
            this.RefreashHeightBT.Location = new System.Drawing.Point(16, 192);
            this.RefreashHeightBT.Name = "RefreashHeightBT";
            this.RefreashHeightBT.Size = new System.Drawing.Size(216, 23);
            this.RefreashHeightBT.TabIndex = 28;
            this.RefreashHeightBT.Text = "Return to the equational height";
            this.RefreashHeightBT.Click += new System.EventHandler(this.RefreashHeightBT_Click);
            // 
            // ColumnSE
            // 
            this.ColumnSE.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ColumnSE.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ColumnSE.Location = new System.Drawing.Point(120, 64);
            this.ColumnSE.Name = "ColumnSE";
            this.ColumnSE.Properties.Appearance.Options.UseTextOptions = true;
            this.ColumnSE.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnSE.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.ColumnSE.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnSE.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.ColumnSE.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnSE.Properties.AutoHeight = false;
            this.ColumnSE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ColumnSE.Properties.Mask.EditMask = "d";
            this.ColumnSE.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ColumnSE.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ColumnSE.Size = new System.Drawing.Size(112, 21);
            this.ColumnSE.TabIndex = 9;
            this.ColumnSE.EditValueChanged += new System.EventHandler(this.ColumnSE_EditValueChanged);
            // 
            // RowSE
            // 
            this.RowSE.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RowSE.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.RowSE.Location = new System.Drawing.Point(120, 96);
            this.RowSE.Name = "RowSE";
            this.RowSE.Properties.Appearance.Options.UseTextOptions = true;
            this.RowSE.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RowSE.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.RowSE.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RowSE.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.RowSE.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.RowSE.Properties.AutoHeight = false;
            this.RowSE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RowSE.Properties.Mask.EditMask = "d";
            this.RowSE.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RowSE.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RowSE.Size = new System.Drawing.Size(112, 21);
            this.RowSE.TabIndex = 10;
            this.RowSE.EditValueChanged += new System.EventHandler(this.RowSE_EditValueChanged);
            // 
            // LineColorLB
            // 
            this.LineColorLB.Appearance.Options.UseTextOptions = true;
            this.LineColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.LineColorLB.Location = new System.Drawing.Point(10, 132);
            this.LineColorLB.Name = "LineColorLB";
            this.LineColorLB.Size = new System.Drawing.Size(67, 14);
            this.LineColorLB.TabIndex = 11;
            this.LineColorLB.Text = "Border Color";
            // 
            // LineColorCB
            // 
            this.LineColorCB.Location = new System.Drawing.Point(120, 128);
            this.LineColorCB.Name = "LineColorCB";
            this.LineColorCB.SelectColor = System.Drawing.SystemColors.Control;
            this.LineColorCB.Size = new System.Drawing.Size(112, 21);
            this.LineColorCB.TabIndex = 25;
            this.LineColorCB.OnColorChanged += new System.EventHandler(this.LineColorCB_OnColorChanged);
            // 
            // RowLB
            // 
            this.RowLB.Appearance.Options.UseTextOptions = true;
            this.RowLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.RowLB.Location = new System.Drawing.Point(10, 100);
            this.RowLB.Name = "RowLB";
            this.RowLB.Size = new System.Drawing.Size(91, 14);
            this.RowLB.TabIndex = 8;
            this.RowLB.Text = "Number of Rows";
            // 
            // RefreashWidthBT
            // 
            this.RefreashWidthBT.Location = new System.Drawing.Point(16, 160);
            this.RefreashWidthBT.Name = "RefreashWidthBT";
            this.RefreashWidthBT.Size = new System.Drawing.Size(216, 23);
            this.RefreashWidthBT.TabIndex = 8;
            this.RefreashWidthBT.Text = "Return to the equational width";
            this.RefreashWidthBT.Click += new System.EventHandler(this.RefreashWidthBT_Click);
            // 
            // ColumnLB
            // 
            this.ColumnLB.Appearance.Options.UseTextOptions = true;
            this.ColumnLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ColumnLB.Location = new System.Drawing.Point(10, 68);
            this.ColumnLB.Name = "ColumnLB";
            this.ColumnLB.Size = new System.Drawing.Size(107, 14);
            this.ColumnLB.TabIndex = 7;
            this.ColumnLB.Text = "Number of Columns";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(10, 36);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(99, 14);
            this.labelControl1.TabIndex = 26;
            this.labelControl1.Text = "Data Display Mode";
            // 
            // imageComboBoxEdit1
            // 
            this.imageComboBoxEdit1.Location = new System.Drawing.Point(120, 32);
            this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
            this.imageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboBoxEdit1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("橫向顯示", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("縱向顯示", 1, 1)});
            this.imageComboBoxEdit1.Properties.LargeImages = this.imageCollection1;
            this.imageComboBoxEdit1.Size = new System.Drawing.Size(112, 21);
            this.imageComboBoxEdit1.TabIndex = 33;
            this.imageComboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.imageComboBoxEdit1_SelectedValueChanged);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // FillzeroCK
            // 
            this.FillzeroCK.Location = new System.Drawing.Point(104, 160);
            this.FillzeroCK.Name = "FillzeroCK";
            this.FillzeroCK.Properties.Caption = "Padding Zero";
            this.FillzeroCK.Size = new System.Drawing.Size(128, 19);
            this.FillzeroCK.TabIndex = 7;
            this.FillzeroCK.CheckedChanged += new System.EventHandler(this.FillzeroCK_CheckedChanged);
            // 
            // DotPosition
            // 
            this.DotPosition.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DotPosition.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.DotPosition.Location = new System.Drawing.Point(104, 128);
            this.DotPosition.Name = "DotPosition";
            this.DotPosition.Properties.Appearance.Options.UseTextOptions = true;
            this.DotPosition.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DotPosition.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.DotPosition.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DotPosition.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.DotPosition.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.DotPosition.Properties.AutoHeight = false;
            this.DotPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DotPosition.Properties.Mask.EditMask = "d";
            this.DotPosition.Properties.MaxValue = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.DotPosition.Size = new System.Drawing.Size(128, 21);
            this.DotPosition.TabIndex = 6;
            this.DotPosition.EditValueChanged += new System.EventHandler(this.DotPosition_EditValueChanged);
            // 
            // numLength
            // 
            this.numLength.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLength.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numLength.Location = new System.Drawing.Point(104, 96);
            this.numLength.Name = "numLength";
            this.numLength.Properties.Appearance.Options.UseTextOptions = true;
            this.numLength.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numLength.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numLength.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numLength.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numLength.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numLength.Properties.AutoHeight = false;
            this.numLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numLength.Properties.Mask.EditMask = "d";
            this.numLength.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numLength.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLength.Size = new System.Drawing.Size(128, 21);
            this.numLength.TabIndex = 5;
            this.numLength.EditValueChanged += new System.EventHandler(this.numLength_EditValueChanged);
            // 
            // FormatTypeCB
            // 
            this.FormatTypeCB.Location = new System.Drawing.Point(104, 64);
            this.FormatTypeCB.Name = "FormatTypeCB";
            this.FormatTypeCB.Properties.AutoHeight = false;
            this.FormatTypeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FormatTypeCB.Properties.Items.AddRange(new object[] {
            "十進制",
            "帶符號十進制",
            "八進制",
            "十六進制",
            "BCD碼"});
            this.FormatTypeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.FormatTypeCB.Size = new System.Drawing.Size(128, 21);
            this.FormatTypeCB.TabIndex = 4;
            this.FormatTypeCB.SelectedValueChanged += new System.EventHandler(this.FormatTypeCB_SelectedValueChanged);
            // 
            // DotSitLB
            // 
            this.DotSitLB.Appearance.Options.UseTextOptions = true;
            this.DotSitLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DotSitLB.Location = new System.Drawing.Point(13, 132);
            this.DotSitLB.Name = "DotSitLB";
            this.DotSitLB.Size = new System.Drawing.Size(87, 14);
            this.DotSitLB.TabIndex = 3;
            this.DotSitLB.Text = "Decimal Position";
            // 
            // LengthLB
            // 
            this.LengthLB.Appearance.Options.UseTextOptions = true;
            this.LengthLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.LengthLB.Location = new System.Drawing.Point(13, 100);
            this.LengthLB.Name = "LengthLB";
            this.LengthLB.Size = new System.Drawing.Size(76, 14);
            this.LengthLB.TabIndex = 2;
            this.LengthLB.Text = "Figure Length";
            // 
            // ShowTypeLB
            // 
            this.ShowTypeLB.Appearance.Options.UseTextOptions = true;
            this.ShowTypeLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ShowTypeLB.Location = new System.Drawing.Point(13, 68);
            this.ShowTypeLB.Name = "ShowTypeLB";
            this.ShowTypeLB.Size = new System.Drawing.Size(68, 14);
            this.ShowTypeLB.TabIndex = 1;
            this.ShowTypeLB.Text = "Display Type";
            // 
            // TypeChoiceGB
            // 
            this.TypeChoiceGB.Controls.Add(this.VarCB);
            this.TypeChoiceGB.Controls.Add(this.VarLB);
            this.TypeChoiceGB.Controls.Add(this.FormatTypeCB);
            this.TypeChoiceGB.Controls.Add(this.DotSitLB);
            this.TypeChoiceGB.Controls.Add(this.ShowTypeLB);
            this.TypeChoiceGB.Controls.Add(this.LengthLB);
            this.TypeChoiceGB.Controls.Add(this.FillzeroCK);
            this.TypeChoiceGB.Controls.Add(this.DotPosition);
            this.TypeChoiceGB.Controls.Add(this.numLength);
            this.TypeChoiceGB.Controls.Add(this.checkEdit1);
            this.TypeChoiceGB.Location = new System.Drawing.Point(8, 8);
            this.TypeChoiceGB.Name = "TypeChoiceGB";
            this.TypeChoiceGB.Size = new System.Drawing.Size(248, 224);
            this.TypeChoiceGB.TabIndex = 31;
            this.TypeChoiceGB.Text = "Operating Mode";
            // 
            // VarCB
            // 
            this.VarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.VarCB.fArray = true;
            this.VarCB.fBool = false;
            this.VarCB.fByte = true;
            this.VarCB.fChar = true;
            this.VarCB.fDWord = true;
            this.VarCB.fFloat = true;
            this.VarCB.fInt = true;
            this.VarCB.fLong = true;
            this.VarCB.fString = false;
            this.VarCB.fWord = true;
            this.VarCB.Location = new System.Drawing.Point(104, 32);
            this.VarCB.Name = "VarCB";
            this.VarCB.Project = null;
            this.VarCB.Size = new System.Drawing.Size(128, 21);
            this.VarCB.TabIndex = 5;
            this.VarCB.ChoiceChanged += new System.EventHandler(this.VarCB_ChoiceChanged);
            // 
            // VarLB
            // 
            this.VarLB.Appearance.Options.UseTextOptions = true;
            this.VarLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.VarLB.Location = new System.Drawing.Point(13, 36);
            this.VarLB.Name = "VarLB";
            this.VarLB.Size = new System.Drawing.Size(42, 14);
            this.VarLB.TabIndex = 4;
            this.VarLB.Text = "Variable";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(104, 192);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Read Only";
            this.checkEdit1.Size = new System.Drawing.Size(128, 19);
            this.checkEdit1.TabIndex = 8;
            this.checkEdit1.EditValueChanged += new System.EventHandler(this.checkEdit1_EditValueChanged);
            // 
            // View_NumericArrayGeneral
            // 
            this.Controls.Add(this.ColumnGB);
            this.Controls.Add(this.TypeChoiceGB);
            this.Name = "View_NumericArrayGeneral";
            this.Size = new System.Drawing.Size(520, 240);
            ((System.ComponentModel.ISupportInitialize)(this.ColumnGB)).EndInit();
            this.ColumnGB.ResumeLayout(false);
            this.ColumnGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnSE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowSE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FillzeroCK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DotPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormatTypeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TypeChoiceGB)).EndInit();
            this.TypeChoiceGB.ResumeLayout(false);
            this.TypeChoiceGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit FillzeroCK;
        private DevExpress.XtraEditors.SpinEdit DotPosition;
        private DevExpress.XtraEditors.SpinEdit numLength;
        private DevExpress.XtraEditors.ComboBoxEdit FormatTypeCB;
        private DevExpress.XtraEditors.LabelControl DotSitLB;
        private DevExpress.XtraEditors.LabelControl LengthLB;
        private DevExpress.XtraEditors.LabelControl ShowTypeLB;
        private DevExpress.XtraEditors.GroupControl TypeChoiceGB;       
        private Vallera.DalmeRio.VarComboBox VarCB;
        private Vallera.DalmeRio.UI.ColorButtonEx LineColorCB;
        private DevExpress.XtraEditors.SpinEdit RowSE;
        private DevExpress.XtraEditors.SpinEdit ColumnSE;
        private DevExpress.XtraEditors.LabelControl VarLB;
        private DevExpress.XtraEditors.GroupControl ColumnGB;
        private DevExpress.XtraEditors.LabelControl LineColorLB;
        private DevExpress.XtraEditors.LabelControl RowLB;
        private DevExpress.XtraEditors.LabelControl ColumnLB;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.SimpleButton RefreashHeightBT;
        private DevExpress.XtraEditors.SimpleButton RefreashWidthBT;
    }
}
