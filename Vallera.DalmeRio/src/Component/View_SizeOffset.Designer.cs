namespace Vallera.DalmeRio.Component
{
    partial class View_SizeOffset
    {
        private System.ComponentModel.Container components = null;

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
            this.sF_GroupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.chMoveV = new DevExpress.XtraEditors.CheckEdit();
            this.sF_GroupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.chMoveH = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox2)).BeginInit();
            this.sF_GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chMoveV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox1)).BeginInit();
            this.sF_GroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chMoveH.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sF_GroupBox2
            // 
            this.sF_GroupBox2.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.sF_GroupBox2.Appearance.Options.UseBackColor = true;
            this.sF_GroupBox2.Controls.Add(this.varComboBox2);
            this.sF_GroupBox2.Controls.Add(this.label3);
            this.sF_GroupBox2.Enabled = false;
            this.sF_GroupBox2.Location = new System.Drawing.Point(8, 120);
            this.sF_GroupBox2.Name = "sF_GroupBox2";
            this.sF_GroupBox2.Size = new System.Drawing.Size(224, 64);
            this.sF_GroupBox2.TabIndex = 28;
            this.sF_GroupBox2.Text = "高度";
            this.sF_GroupBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.sF_GroupBox2_Paint);
            // 
            // varComboBox2
            // 
            this.varComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.varComboBox2.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox2.fArray = false;
            this.varComboBox2.fBool = false;
            this.varComboBox2.fByte = true;
            this.varComboBox2.fChar = true;
            this.varComboBox2.fDWord = true;
            this.varComboBox2.fFloat = true;
            this.varComboBox2.fInt = true;
            this.varComboBox2.fLong = true;
            this.varComboBox2.fString = false;
            this.varComboBox2.fWord = true;
            this.varComboBox2.Location = new System.Drawing.Point(72, 32);
            this.varComboBox2.Name = "varComboBox2";
            this.varComboBox2.Project = null;
            this.varComboBox2.Size = new System.Drawing.Size(136, 24);
            this.varComboBox2.TabIndex = 21;
            this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(16, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 24);
            this.label3.TabIndex = 0;
            this.label3.Text = "變數";
            // 
            // chMoveV
            // 
            this.chMoveV.Location = new System.Drawing.Point(8, 96);
            this.chMoveV.Name = "chMoveV";
            this.chMoveV.Properties.Caption = "啟用";
            this.chMoveV.Size = new System.Drawing.Size(112, 19);
            this.chMoveV.TabIndex = 27;
            this.chMoveV.CheckedChanged += new System.EventHandler(this.chMoveV_CheckedChanged);
            // 
            // sF_GroupBox1
            // 
            this.sF_GroupBox1.Appearance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
            this.sF_GroupBox1.Appearance.Options.UseBackColor = true;
            this.sF_GroupBox1.Controls.Add(this.varComboBox1);
            this.sF_GroupBox1.Controls.Add(this.label11);
            this.sF_GroupBox1.Enabled = false;
            this.sF_GroupBox1.Location = new System.Drawing.Point(8, 24);
            this.sF_GroupBox1.Name = "sF_GroupBox1";
            this.sF_GroupBox1.Size = new System.Drawing.Size(224, 64);
            this.sF_GroupBox1.TabIndex = 30;
            this.sF_GroupBox1.Text = "寬度";
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = false;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = true;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(72, 32);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(136, 24);
            this.varComboBox1.TabIndex = 21;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label11
            // 
            this.label11.Appearance.Options.UseTextOptions = true;
            this.label11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label11.Location = new System.Drawing.Point(16, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 24);
            this.label11.TabIndex = 0;
            this.label11.Text = "變數";
            // 
            // chMoveH
            // 
            this.chMoveH.Location = new System.Drawing.Point(8, 0);
            this.chMoveH.Name = "chMoveH";
            this.chMoveH.Properties.Caption = "啟用";
            this.chMoveH.Size = new System.Drawing.Size(104, 19);
            this.chMoveH.TabIndex = 29;
            this.chMoveH.CheckedChanged += new System.EventHandler(this.chMoveH_CheckedChanged);
            // 
            // View_SizeOffset
            // 
            this.Controls.Add(this.sF_GroupBox1);
            this.Controls.Add(this.chMoveH);
            this.Controls.Add(this.sF_GroupBox2);
            this.Controls.Add(this.chMoveV);
            this.Name = "View_SizeOffset";
            this.Size = new System.Drawing.Size(240, 192);
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox2)).EndInit();
            this.sF_GroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chMoveV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sF_GroupBox1)).EndInit();
            this.sF_GroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chMoveH.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.CheckEdit chMoveV;
        private DevExpress.XtraEditors.LabelControl label11;
        private DevExpress.XtraEditors.CheckEdit chMoveH;
        private Vallera.DalmeRio.VarComboBox varComboBox2;
        private Vallera.DalmeRio.VarComboBox varComboBox1;
        private DevExpress.XtraEditors.GroupControl sF_GroupBox2;
        private DevExpress.XtraEditors.GroupControl sF_GroupBox1;
    }
}
