using System;

namespace Vallera.DalmeRio.Component
{
    partial class View_BarGraphRange
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeGB = new DevExpress.XtraEditors.GroupControl();
            this.MinRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MinLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MaxLB = new DevExpress.XtraEditors.LabelControl();
            this.MaxRangeNUD = new DevExpress.XtraEditors.SpinEdit();
            this.MinRangeNUD = new DevExpress.XtraEditors.SpinEdit();
            this.MinRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            this.MaxRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.RangeGB)).BeginInit();
            this.RangeGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNUD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNUD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RangeGB
            // 
            this.RangeGB.Controls.Add(this.MinRangeCB);
            this.RangeGB.Controls.Add(this.MinLB);
            this.RangeGB.Controls.Add(this.MaxRangeCB);
            this.RangeGB.Controls.Add(this.MaxLB);
            this.RangeGB.Controls.Add(this.MaxRangeNUD);
            this.RangeGB.Controls.Add(this.MinRangeNUD);
            this.RangeGB.Controls.Add(this.MinRangeVarCB);
            this.RangeGB.Controls.Add(this.MaxRangeVarCB);
            this.RangeGB.Location = new System.Drawing.Point(8, 8);
            this.RangeGB.Name = "RangeGB";
            this.RangeGB.Size = new System.Drawing.Size(304, 96);
            this.RangeGB.TabIndex = 18;
            this.RangeGB.Text = "範圍設定";
            // 
            // MinRangeCB
            // 
            this.MinRangeCB.Location = new System.Drawing.Point(80, 64);
            this.MinRangeCB.Name = "MinRangeCB";
            this.MinRangeCB.Properties.AutoHeight = false;
            this.MinRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MinRangeCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變數"});
            this.MinRangeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MinRangeCB.Size = new System.Drawing.Size(88, 24);
            this.MinRangeCB.TabIndex = 3;
            this.MinRangeCB.SelectedIndexChanged += new System.EventHandler(this.MinRangeCB_SelectedIndexChanged);
            // 
            // MinLB
            // 
            this.MinLB.Appearance.Options.UseTextOptions = true;
            this.MinLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MinLB.Location = new System.Drawing.Point(16, 69);
            this.MinLB.Name = "MinLB";
            this.MinLB.Size = new System.Drawing.Size(36, 14);
            this.MinLB.TabIndex = 2;
            this.MinLB.Text = "最大值";
            // 
            // MaxRangeCB
            // 
            this.MaxRangeCB.Location = new System.Drawing.Point(80, 32);
            this.MaxRangeCB.Name = "MaxRangeCB";
            this.MaxRangeCB.Properties.AutoHeight = false;
            this.MaxRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MaxRangeCB.Properties.Items.AddRange(new object[] {
            "Constant",
            "Variable"});
            this.MaxRangeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MaxRangeCB.Size = new System.Drawing.Size(88, 24);
            this.MaxRangeCB.TabIndex = 1;
            this.MaxRangeCB.SelectedIndexChanged += new System.EventHandler(this.MaxRangeCB_SelectedIndexChanged);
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
            this.MaxRangeNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MaxRangeNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MaxRangeNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MaxRangeNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MaxRangeNUD.Properties.AutoHeight = false;
            this.MaxRangeNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MaxRangeNUD.Properties.Mask.EditMask = "d";
            this.MaxRangeNUD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MaxRangeNUD.Size = new System.Drawing.Size(112, 24);
            this.MaxRangeNUD.TabIndex = 25;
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
            this.MinRangeNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MinRangeNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MinRangeNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MinRangeNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.MinRangeNUD.Properties.AutoHeight = false;
            this.MinRangeNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MinRangeNUD.Properties.Mask.EditMask = "d";
            this.MinRangeNUD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MinRangeNUD.Size = new System.Drawing.Size(112, 24);
            this.MinRangeNUD.TabIndex = 26;
            this.MinRangeNUD.ValueChanged += new System.EventHandler(this.MinRangeNUD_ValueChanged);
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
            this.MinRangeVarCB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MinRangeVarCB.Size = new System.Drawing.Size(112, 22);
            this.MinRangeVarCB.TabIndex = 24;
            this.MinRangeVarCB.ChoiceChanged += new System.EventHandler(this.MinRangeVarCB_ChoiceChanged);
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
            this.MaxRangeVarCB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MaxRangeVarCB.Size = new System.Drawing.Size(112, 22);
            this.MaxRangeVarCB.TabIndex = 20;
            this.MaxRangeVarCB.ChoiceChanged += new System.EventHandler(this.MaxRangeVarCB_ChoiceChanged);
            // 
            // View_BarGraphRange
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.RangeGB);
            this.Name = "View_BarGraphRange";
            this.Size = new System.Drawing.Size(320, 112);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.View_BarGraphRange_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.RangeGB)).EndInit();
            this.RangeGB.ResumeLayout(false);
            this.RangeGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRangeNUD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinRangeNUD.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl RangeGB;
        private DevExpress.XtraEditors.LabelControl MaxLB;
        private DevExpress.XtraEditors.ComboBoxEdit MaxRangeCB;
        private DevExpress.XtraEditors.LabelControl MinLB;
        private DevExpress.XtraEditors.ComboBoxEdit MinRangeCB;
        private VarComboBox MaxRangeVarCB;
        private VarComboBox MinRangeVarCB;
        private DevExpress.XtraEditors.SpinEdit MaxRangeNUD;
        private DevExpress.XtraEditors.SpinEdit MinRangeNUD;


    }
}
