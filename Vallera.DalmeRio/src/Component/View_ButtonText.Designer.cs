namespace Vallera.DalmeRio.Component
{
    partial class View_ButtonText
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 managed 資源則為 true，否則為 false。</param>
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
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.fontControl1 = new Common.FontControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.sF_AlignComboBox1 = new DalmeRio_UI.SF_AlignComboBox.SF_AlignComboBox();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.textBox1 = new DevExpress.XtraEditors.MemoEdit();
            this.colorButton1 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.textBox2 = new DevExpress.XtraEditors.MemoEdit();
            this.colorButton4 = new Vallera.DalmeRio.UI.ColorButtonEx();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label5.Location = new System.Drawing.Point(8, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 14);
            this.label5.TabIndex = 22;
            this.label5.Text = "Font";
            // 
            // fontControl1
            // 
            this.fontControl1.Location = new System.Drawing.Point(48, 8);
            this.fontControl1.Name = "fontControl1";
            this.fontControl1.SelectFont = new System.Drawing.Font("Courier New", 12F);
            this.fontControl1.Size = new System.Drawing.Size(168, 22);
            this.fontControl1.TabIndex = 23;
            this.fontControl1.SelectFontChanged += new System.EventHandler(this.fontControl1_SelectFontChanged);
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label4.Location = new System.Drawing.Point(258, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 24;
            this.label4.Text = "Alignment";
            // 
            // sF_AlignComboBox1
            // 
            this.sF_AlignComboBox1.Location = new System.Drawing.Point(319, 8);
            this.sF_AlignComboBox1.Name = "sF_AlignComboBox1";
            this.sF_AlignComboBox1.Size = new System.Drawing.Size(129, 22);
            this.sF_AlignComboBox1.TabIndex = 25;
            this.sF_AlignComboBox1.Value = System.Drawing.ContentAlignment.TopLeft;
            this.sF_AlignComboBox1.ValueChanged += new System.EventHandler(this.sF_AlignComboBox1_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.colorButton1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(8, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 176);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.Text = "Off";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(16, 64);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(176, 96);
            this.textBox1.TabIndex = 25;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // colorButton1
            // 
            this.colorButton1.Location = new System.Drawing.Point(80, 32);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton1.Size = new System.Drawing.Size(112, 24);
            this.colorButton1.TabIndex = 24;
            this.colorButton1.OnColorChanged += new System.EventHandler(this.colorButton1_OnColorChange);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label3.Location = new System.Drawing.Point(16, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 14);
            this.label3.TabIndex = 23;
            this.label3.Text = "文字色彩";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.colorButton4);
            this.groupBox2.Location = new System.Drawing.Point(256, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 176);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.Text = "On";
            // 
            // label6
            // 
            this.label6.Appearance.Options.UseTextOptions = true;
            this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.label6.Location = new System.Drawing.Point(16, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 14);
            this.label6.TabIndex = 26;
            this.label6.Text = "文字色彩";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(16, 64);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(176, 96);
            this.textBox2.TabIndex = 25;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // colorButton4
            // 
            this.colorButton4.Location = new System.Drawing.Point(80, 32);
            this.colorButton4.Name = "colorButton4";
            this.colorButton4.SelectColor = System.Drawing.SystemColors.Control;
            this.colorButton4.Size = new System.Drawing.Size(112, 24);
            this.colorButton4.TabIndex = 24;
            this.colorButton4.OnColorChanged += new System.EventHandler(this.colorButton4_OnColorChange);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(216, 88);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(40, 24);
            this.simpleButton1.TabIndex = 28;
            this.simpleButton1.Text = "->";
            this.simpleButton1.ToolTip = "Copy";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(216, 136);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(40, 24);
            this.simpleButton2.TabIndex = 29;
            this.simpleButton2.Text = "<-";
            this.simpleButton2.ToolTip = "Copy";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // View_ButtonText
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScroll = true;
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sF_AlignComboBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.fontControl1);
            this.Controls.Add(this.label5);
            this.Name = "View_ButtonText";
            this.Size = new System.Drawing.Size(472, 224);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
