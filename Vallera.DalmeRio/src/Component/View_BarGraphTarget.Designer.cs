namespace Vallera.DalmeRio.Component
{
    partial class View_BarGraphTarget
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
            this.CBtarget = new DevExpress.XtraEditors.CheckEdit();
            this.targetGB = new DevExpress.XtraEditors.GroupControl();
            this.MainRangeCB = new DevExpress.XtraEditors.ComboBoxEdit();
            this.MainLB = new DevExpress.XtraEditors.LabelControl();
            this.MainRangeNUD = new DevExpress.XtraEditors.SpinEdit();
            this.MainRangeVarCB = new Vallera.DalmeRio.VarComboBox();
            this.targetline = new Panel_Pen();
            ((System.ComponentModel.ISupportInitialize)(this.CBtarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetGB)).BeginInit();
            this.targetGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainRangeCB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainRangeNUD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // CBtarget
            // 
            this.CBtarget.Location = new System.Drawing.Point(8, 8);
            this.CBtarget.Name = "CBtarget";
            this.CBtarget.Properties.Caption = "啟用";
            this.CBtarget.Size = new System.Drawing.Size(104, 19);
            this.CBtarget.TabIndex = 23;
            this.CBtarget.CheckedChanged += new System.EventHandler(this.CBtarget_CheckedChanged);
            // 
            // targetGB
            // 
            this.targetGB.Controls.Add(this.MainRangeCB);
            this.targetGB.Controls.Add(this.MainLB);
            this.targetGB.Controls.Add(this.MainRangeNUD);
            this.targetGB.Controls.Add(this.MainRangeVarCB);
            this.targetGB.Location = new System.Drawing.Point(8, 32);
            this.targetGB.Name = "targetGB";
            this.targetGB.Size = new System.Drawing.Size(184, 128);
            this.targetGB.TabIndex = 24;
            this.targetGB.Text = "目標值設定";
            // 
            // MainRangeCB
            // 
            this.MainRangeCB.Location = new System.Drawing.Point(72, 40);
            this.MainRangeCB.Name = "MainRangeCB";
            this.MainRangeCB.Properties.AutoHeight = false;
            this.MainRangeCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MainRangeCB.Properties.Items.AddRange(new object[] {
            "常數",
            "變數"});
            this.MainRangeCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.MainRangeCB.Size = new System.Drawing.Size(96, 24);
            this.MainRangeCB.TabIndex = 26;
            this.MainRangeCB.SelectedIndexChanged += new System.EventHandler(this.MainRangeCB_SelectedIndexChanged);
            // 
            // MainLB
            // 
            this.MainLB.Appearance.Options.UseTextOptions = true;
            this.MainLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.MainLB.Location = new System.Drawing.Point(16, 43);
            this.MainLB.Name = "MainLB";
            this.MainLB.Size = new System.Drawing.Size(36, 14);
            this.MainLB.TabIndex = 25;
            this.MainLB.Text = "目標值";
            // 
            // MainRangeNUD
            // 
            this.MainRangeNUD.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.MainRangeNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MainRangeNUD.Location = new System.Drawing.Point(72, 88);
            this.MainRangeNUD.Name = "MainRangeNUD";
            this.MainRangeNUD.Properties.Appearance.Options.UseTextOptions = true;
            this.MainRangeNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MainRangeNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.MainRangeNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MainRangeNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.MainRangeNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.MainRangeNUD.Properties.AutoHeight = false;
            this.MainRangeNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MainRangeNUD.Properties.Mask.EditMask = "d";
            this.MainRangeNUD.Size = new System.Drawing.Size(96, 24);
            this.MainRangeNUD.TabIndex = 28;
            this.MainRangeNUD.ValueChanged += new System.EventHandler(this.MainRangeNUD_ValueChanged);
            // 
            // MainRangeVarCB
            // 
            this.MainRangeVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.MainRangeVarCB.fArray = false;
            this.MainRangeVarCB.fBool = false;
            this.MainRangeVarCB.fByte = true;
            this.MainRangeVarCB.fChar = true;
            this.MainRangeVarCB.fDWord = true;
            this.MainRangeVarCB.fFloat = false;
            this.MainRangeVarCB.fInt = true;
            this.MainRangeVarCB.fLong = true;
            this.MainRangeVarCB.fString = false;
            this.MainRangeVarCB.fWord = true;
            this.MainRangeVarCB.Location = new System.Drawing.Point(72, 88);
            this.MainRangeVarCB.Name = "MainRangeVarCB";
            this.MainRangeVarCB.Project = null;
            this.MainRangeVarCB.Size = new System.Drawing.Size(96, 22);
            this.MainRangeVarCB.TabIndex = 27;
            this.MainRangeVarCB.ChoiceChanged += new System.EventHandler(this.MainRangeVarCB_ChoiceChanged);
            // 
            // targetline
            // 
            this.targetline.Location = new System.Drawing.Point(200, 32);
            this.targetline.Name = "targetline";
            this.targetline.PropPen = null;
            this.targetline.Size = new System.Drawing.Size(226, 128);
            this.targetline.TabIndex = 21;
            this.targetline.DataChanged += new System.EventHandler(this.targetline_DataChanged);
            // 
            // View_BarGraphTarget
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.targetGB);
            this.Controls.Add(this.CBtarget);
            this.Controls.Add(this.targetline);
            this.Name = "View_BarGraphTarget";
            this.Size = new System.Drawing.Size(439, 168);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.View_BarGraphTarget_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.CBtarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetGB)).EndInit();
            this.targetGB.ResumeLayout(false);
            this.targetGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainRangeCB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainRangeNUD.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private Panel_Pen targetline;
        private DevExpress.XtraEditors.CheckEdit CBtarget;
        private DevExpress.XtraEditors.GroupControl targetGB;
        private DevExpress.XtraEditors.LabelControl MainLB;
        private DevExpress.XtraEditors.ComboBoxEdit MainRangeCB;
        private Vallera.DalmeRio.VarComboBox MainRangeVarCB;
        private DevExpress.XtraEditors.SpinEdit MainRangeNUD;
    }
}
