namespace Vallera.DalmeRio.Component
{
    partial class View_ConnectGeneral
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private Common.FontControl fontControl1;
        private DevExpress.XtraEditors.SpinEdit RowHeightNUD;
        private Vallera.DalmeRio.UI.ColorButtonEx TitleBackColorBT;
        private Vallera.DalmeRio.UI.ColorButtonEx TitleForeColorBT;
        private Vallera.DalmeRio.UI.ColorButtonEx MainBackColorBT;
        private Vallera.DalmeRio.UI.ColorButtonEx MainForeColorBT;
        private Vallera.DalmeRio.UI.ColorButtonEx SelectBackColorBT;
        private Vallera.DalmeRio.UI.ColorButtonEx SelectForeColorBT;
        private DevExpress.XtraEditors.LabelControl FontLB;
        private DevExpress.XtraEditors.LabelControl HeightLB;
        private DevExpress.XtraEditors.LabelControl TitleBackColorLB;
        private DevExpress.XtraEditors.LabelControl TitleForeColorLB;
        private DevExpress.XtraEditors.LabelControl MainBackColorLB;
        private DevExpress.XtraEditors.LabelControl MainForeColorLB;
        private DevExpress.XtraEditors.LabelControl SelectBackColorLB;
        private DevExpress.XtraEditors.LabelControl SelectForeColorLB;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (_project != null)
            {
                _project.LanguageChanged -= new System.EventHandler(_project_LanguageChanged);
                _project = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.fontControl1 = new Common.FontControl();
            this.RowHeightNUD = new DevExpress.XtraEditors.SpinEdit();
            this.FontLB = new DevExpress.XtraEditors.LabelControl();
            this.HeightLB = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.TitleBackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.TitleForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.TitleBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.TitleForeColorLB = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.MainBackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MainForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.MainBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.MainForeColorLB = new DevExpress.XtraEditors.LabelControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.SelectBackColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.SelectForeColorBT = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.SelectBackColorLB = new DevExpress.XtraEditors.LabelControl();
            this.SelectForeColorLB = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RowHeightNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.fontControl1);
            this.groupControl1.Controls.Add(this.RowHeightNUD);
            this.groupControl1.Controls.Add(this.FontLB);
            this.groupControl1.Controls.Add(this.HeightLB);
            this.groupControl1.Location = new System.Drawing.Point(8, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(218, 100);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "General";
            // 
            // fontControl1
            // 
            this.fontControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontControl1.Location = new System.Drawing.Point(109, 64);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 18F);
            this.fontControl1.Size = new System.Drawing.Size(96, 21);
            this.fontControl1.TabIndex = 61;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // RowHeightNUD
            // 
            this.RowHeightNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.RowHeightNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.RowHeightNUD.Location = new System.Drawing.Point(109, 32);
            this.RowHeightNUD.Name = "RowHeightNUD";
            this.RowHeightNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.RowHeightNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowHeightNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.RowHeightNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowHeightNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.RowHeightNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.RowHeightNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.RowHeightNUD.Properties.IsFloatValue = false;
            this.RowHeightNUD.Properties.Mask.EditMask = "d";
            this.RowHeightNUD.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.RowHeightNUD.Size = new System.Drawing.Size(96, 21);
            this.RowHeightNUD.TabIndex = 2;
            this.RowHeightNUD.ValueChanged += new System.EventHandler(this.RowHeightNUD_ValueChanged);
            // 
            // FontLB
            // 
            this.FontLB.Appearance.Options.UseTextOptions = true;
            this.FontLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FontLB.Location = new System.Drawing.Point(7, 69);
            this.FontLB.Name = "FontLB";
            this.FontLB.Size = new System.Drawing.Size(25, 14);
            this.FontLB.TabIndex = 1;
            this.FontLB.Text = "Font";
            // 
            // HeightLB
            // 
            this.HeightLB.Appearance.Options.UseTextOptions = true;
            this.HeightLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.HeightLB.Location = new System.Drawing.Point(7, 37);
            this.HeightLB.Name = "HeightLB";
            this.HeightLB.Size = new System.Drawing.Size(64, 14);
            this.HeightLB.TabIndex = 0;
            this.HeightLB.Text = "Row Height";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.TitleBackColorBT);
            this.groupControl2.Controls.Add(this.TitleForeColorBT);
            this.groupControl2.Controls.Add(this.TitleBackColorLB);
            this.groupControl2.Controls.Add(this.TitleForeColorLB);
            this.groupControl2.Location = new System.Drawing.Point(8, 120);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(218, 100);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Column Title ";
            // 
            // TitleBackColorBT
            // 
            this.TitleBackColorBT.Location = new System.Drawing.Point(109, 64);
            this.TitleBackColorBT.Name = "TitleBackColorBT";
            this.TitleBackColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TitleBackColorBT.Size = new System.Drawing.Size(96, 21);
            this.TitleBackColorBT.TabIndex = 19;
            this.TitleBackColorBT.OnColorChanged += new System.EventHandler(this.TitleBackColorBT_OnColorChanged);
            // 
            // TitleForeColorBT
            // 
            this.TitleForeColorBT.Location = new System.Drawing.Point(109, 32);
            this.TitleForeColorBT.Name = "TitleForeColorBT";
            this.TitleForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.TitleForeColorBT.Size = new System.Drawing.Size(96, 21);
            this.TitleForeColorBT.TabIndex = 18;
            this.TitleForeColorBT.OnColorChanged += new System.EventHandler(this.TitleForeColorBT_OnColorChanged);
            // 
            // TitleBackColorLB
            // 
            this.TitleBackColorLB.Appearance.Options.UseTextOptions = true;
            this.TitleBackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleBackColorLB.Location = new System.Drawing.Point(7, 69);
            this.TitleBackColorLB.Name = "TitleBackColorLB";
            this.TitleBackColorLB.Size = new System.Drawing.Size(95, 14);
            this.TitleBackColorLB.TabIndex = 3;
            this.TitleBackColorLB.Text = "Background Color";
            // 
            // TitleForeColorLB
            // 
            this.TitleForeColorLB.Appearance.Options.UseTextOptions = true;
            this.TitleForeColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.TitleForeColorLB.Location = new System.Drawing.Point(7, 37);
            this.TitleForeColorLB.Name = "TitleForeColorLB";
            this.TitleForeColorLB.Size = new System.Drawing.Size(94, 14);
            this.TitleForeColorLB.TabIndex = 2;
            this.TitleForeColorLB.Text = "Foreground Color";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.MainBackColorBT);
            this.groupControl3.Controls.Add(this.MainForeColorBT);
            this.groupControl3.Controls.Add(this.MainBackColorLB);
            this.groupControl3.Controls.Add(this.MainForeColorLB);
            this.groupControl3.Location = new System.Drawing.Point(236, 8);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(218, 100);
            this.groupControl3.TabIndex = 2;
            this.groupControl3.Text = "Main";
            // 
            // MainBackColorBT
            // 
            this.MainBackColorBT.Location = new System.Drawing.Point(108, 64);
            this.MainBackColorBT.Name = "MainBackColorBT";
            this.MainBackColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.MainBackColorBT.Size = new System.Drawing.Size(96, 21);
            this.MainBackColorBT.TabIndex = 23;
            this.MainBackColorBT.OnColorChanged += new System.EventHandler(this.MainBackColorBT_OnColorChanged);
            // 
            // MainForeColorBT
            // 
            this.MainForeColorBT.Location = new System.Drawing.Point(108, 32);
            this.MainForeColorBT.Name = "MainForeColorBT";
            this.MainForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.MainForeColorBT.Size = new System.Drawing.Size(96, 21);
            this.MainForeColorBT.TabIndex = 22;
            this.MainForeColorBT.OnColorChanged += new System.EventHandler(this.MainForeColorBT_OnColorChanged);
            // 
            // MainBackColorLB
            // 
            this.MainBackColorLB.Appearance.Options.UseTextOptions = true;
            this.MainBackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MainBackColorLB.Location = new System.Drawing.Point(7, 69);
            this.MainBackColorLB.Name = "MainBackColorLB";
            this.MainBackColorLB.Size = new System.Drawing.Size(95, 14);
            this.MainBackColorLB.TabIndex = 21;
            this.MainBackColorLB.Text = "Background Color";
            // 
            // MainForeColorLB
            // 
            this.MainForeColorLB.Appearance.Options.UseTextOptions = true;
            this.MainForeColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MainForeColorLB.Location = new System.Drawing.Point(7, 37);
            this.MainForeColorLB.Name = "MainForeColorLB";
            this.MainForeColorLB.Size = new System.Drawing.Size(94, 14);
            this.MainForeColorLB.TabIndex = 20;
            this.MainForeColorLB.Text = "Foreground Color";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.SelectBackColorBT);
            this.groupControl4.Controls.Add(this.SelectForeColorBT);
            this.groupControl4.Controls.Add(this.SelectBackColorLB);
            this.groupControl4.Controls.Add(this.SelectForeColorLB);
            this.groupControl4.Location = new System.Drawing.Point(236, 120);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(218, 100);
            this.groupControl4.TabIndex = 3;
            this.groupControl4.Text = "Select";
            // 
            // SelectBackColorBT
            // 
            this.SelectBackColorBT.Location = new System.Drawing.Point(108, 64);
            this.SelectBackColorBT.Name = "SelectBackColorBT";
            this.SelectBackColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.SelectBackColorBT.Size = new System.Drawing.Size(96, 21);
            this.SelectBackColorBT.TabIndex = 23;
            this.SelectBackColorBT.OnColorChanged += new System.EventHandler(this.SelectBackColorBT_OnColorChanged);
            // 
            // SelectForeColorBT
            // 
            this.SelectForeColorBT.Location = new System.Drawing.Point(108, 32);
            this.SelectForeColorBT.Name = "SelectForeColorBT";
            this.SelectForeColorBT.SelectColor = System.Drawing.SystemColors.Control;
            this.SelectForeColorBT.Size = new System.Drawing.Size(96, 21);
            this.SelectForeColorBT.TabIndex = 22;
            this.SelectForeColorBT.OnColorChanged += new System.EventHandler(this.SelectForeColorBT_OnColorChanged);
            // 
            // SelectBackColorLB
            // 
            this.SelectBackColorLB.Appearance.Options.UseTextOptions = true;
            this.SelectBackColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.SelectBackColorLB.Location = new System.Drawing.Point(7, 69);
            this.SelectBackColorLB.Name = "SelectBackColorLB";
            this.SelectBackColorLB.Size = new System.Drawing.Size(95, 14);
            this.SelectBackColorLB.TabIndex = 21;
            this.SelectBackColorLB.Text = "Background Color";
            // 
            // SelectForeColorLB
            // 
            this.SelectForeColorLB.Appearance.Options.UseTextOptions = true;
            this.SelectForeColorLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.SelectForeColorLB.Location = new System.Drawing.Point(7, 37);
            this.SelectForeColorLB.Name = "SelectForeColorLB";
            this.SelectForeColorLB.Size = new System.Drawing.Size(94, 14);
            this.SelectForeColorLB.TabIndex = 20;
            this.SelectForeColorLB.Text = "Foreground Color";
            // 
            // View_ConnectGeneral
            // 
            this.Controls.Add(this.groupControl4);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "View_ConnectGeneral";
            this.Size = new System.Drawing.Size(465, 232);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.View_ConnectGeneral_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RowHeightNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
