namespace Vallera.DalmeRio.Component
{
    partial class View_BarGraphOperate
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
            this.VarGB = new DevExpress.XtraEditors.GroupControl();
            this.ReadLB = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.bardriec = new DevExpress.XtraEditors.ComboBoxEdit();
            this.bargraph = new DevExpress.XtraEditors.LabelControl();
            this.fillGB = new DevExpress.XtraEditors.GroupControl();
            this.notfillGB = new DevExpress.XtraEditors.GroupControl();
            this.ReadVarCB = new Vallera.DalmeRio.VarComboBox();
            this.notfillAttribute1 = new Panel_Brush();
            this.fillAttribute1 = new Panel_Brush();
            ((System.ComponentModel.ISupportInitialize)(this.VarGB)).BeginInit();
            this.VarGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bardriec.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillGB)).BeginInit();
            this.fillGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.notfillGB)).BeginInit();
            this.notfillGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // VarGB
            // 
            this.VarGB.Controls.Add(this.ReadVarCB);
            this.VarGB.Controls.Add(this.ReadLB);
            this.VarGB.Location = new System.Drawing.Point(8, 8);
            this.VarGB.Name = "VarGB";
            this.VarGB.Size = new System.Drawing.Size(240, 64);
            this.VarGB.TabIndex = 31;
            this.VarGB.Text = "變量";
            // 
            // ReadLB
            // 
            this.ReadLB.Appearance.Options.UseTextOptions = true;
            this.ReadLB.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.ReadLB.Location = new System.Drawing.Point(16, 35);
            this.ReadLB.Name = "ReadLB";
            this.ReadLB.Size = new System.Drawing.Size(24, 14);
            this.ReadLB.TabIndex = 0;
            this.ReadLB.Text = "讀取";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bardriec);
            this.groupBox1.Controls.Add(this.bargraph);
            this.groupBox1.Location = new System.Drawing.Point(253, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 64);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.Text = "柱狀圖";
            // 
            // bardriec
            // 
            this.bardriec.Location = new System.Drawing.Point(122, 32);
            this.bardriec.Name = "bardriec";
            this.bardriec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.bardriec.Properties.Items.AddRange(new object[] {
            "右",
            "上",
            "左",
            "下"});
            this.bardriec.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.bardriec.Size = new System.Drawing.Size(104, 21);
            this.bardriec.TabIndex = 2;
            this.bardriec.SelectedIndexChanged += new System.EventHandler(this.bardriec_SelectedIndexChanged);
            // 
            // bargraph
            // 
            this.bargraph.Appearance.Options.UseTextOptions = true;
            this.bargraph.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bargraph.Location = new System.Drawing.Point(16, 35);
            this.bargraph.Name = "bargraph";
            this.bargraph.Size = new System.Drawing.Size(24, 14);
            this.bargraph.TabIndex = 1;
            this.bargraph.Text = "讀取";
            // 
            // fillGB
            // 
            this.fillGB.Controls.Add(this.fillAttribute1);
            this.fillGB.Location = new System.Drawing.Point(8, 80);
            this.fillGB.Name = "fillGB";
            this.fillGB.Size = new System.Drawing.Size(240, 160);
            this.fillGB.TabIndex = 33;
            this.fillGB.Text = "填滿區設定";
            // 
            // notfillGB
            // 
            this.notfillGB.Controls.Add(this.notfillAttribute1);
            this.notfillGB.Location = new System.Drawing.Point(253, 80);
            this.notfillGB.Name = "notfillGB";
            this.notfillGB.Size = new System.Drawing.Size(240, 160);
            this.notfillGB.TabIndex = 34;
            this.notfillGB.Text = "未填滿區設定";
            // 
            // ReadVarCB
            // 
            this.ReadVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ReadVarCB.fArray = false;
            this.ReadVarCB.fBool = false;
            this.ReadVarCB.fByte = true;
            this.ReadVarCB.fChar = true;
            this.ReadVarCB.fDWord = true;
            this.ReadVarCB.fFloat = false;
            this.ReadVarCB.fInt = true;
            this.ReadVarCB.fLong = true;
            this.ReadVarCB.fString = false;
            this.ReadVarCB.fWord = true;
            this.ReadVarCB.Location = new System.Drawing.Point(114, 31);
            this.ReadVarCB.Name = "ReadVarCB";
            this.ReadVarCB.Project = null;
            this.ReadVarCB.Size = new System.Drawing.Size(120, 22);
            this.ReadVarCB.TabIndex = 3;
            this.ReadVarCB.ChoiceChanged += new System.EventHandler(this.ReadVarCB_ChoiceChanged);
            // 
            // notfillAttribute1
            // 
            this.notfillAttribute1.Location = new System.Drawing.Point(8, 24);
            this.notfillAttribute1.Name = "notfillAttribute1";
            this.notfillAttribute1.PropBrush = null;
            this.notfillAttribute1.Size = new System.Drawing.Size(226, 128);
            this.notfillAttribute1.TabIndex = 24;
            this.notfillAttribute1.DataChanged += new System.EventHandler(this.notfillAttribute1_DataChanged_1);
            // 
            // fillAttribute1
            // 
            this.fillAttribute1.Location = new System.Drawing.Point(8, 24);
            this.fillAttribute1.Name = "fillAttribute1";
            this.fillAttribute1.PropBrush = null;
            this.fillAttribute1.Size = new System.Drawing.Size(226, 128);
            this.fillAttribute1.TabIndex = 23;
            this.fillAttribute1.DataChanged += new System.EventHandler(this.fillAttribute1_DataChanged_1);
            // 
            // View_BarGraphOperate
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.notfillGB);
            this.Controls.Add(this.fillGB);
            this.Controls.Add(this.VarGB);
            this.Controls.Add(this.groupBox1);
            this.Name = "View_BarGraphOperate";
            this.Size = new System.Drawing.Size(504, 248);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.View_BarGraphOperate_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.VarGB)).EndInit();
            this.VarGB.ResumeLayout(false);
            this.VarGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bardriec.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillGB)).EndInit();
            this.fillGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.notfillGB)).EndInit();
            this.notfillGB.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel_Brush fillAttribute1;
        private Panel_Brush notfillAttribute1;
        private DevExpress.XtraEditors.GroupControl fillGB;
        private DevExpress.XtraEditors.GroupControl notfillGB;
        private DevExpress.XtraEditors.LabelControl ReadLB;
        private Vallera.DalmeRio.VarComboBox ReadVarCB;
        private DevExpress.XtraEditors.LabelControl bargraph;
        private DevExpress.XtraEditors.ComboBoxEdit bardriec;
        private DevExpress.XtraEditors.GroupControl VarGB;
        private DevExpress.XtraEditors.GroupControl groupBox1;
    }
}
