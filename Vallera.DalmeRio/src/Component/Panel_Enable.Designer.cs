using System.Resources;

namespace Vallera.DalmeRio.Component
{
	partial class Panel_Enable
	{
		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 清除任何使用中的資源。
		/// </summary>
		/// <param name="disposing">如果應該處置    </param>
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
            this.chb_Enable = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.gbEnableState = new DevExpress.XtraEditors.GroupControl();
            this.RadioButton_Disable = new DevExpress.XtraEditors.CheckEdit();
            this.RadioButton_Enable = new DevExpress.XtraEditors.CheckEdit();
            this.numMax = new DevExpress.XtraEditors.SpinEdit();
            this.numMin = new DevExpress.XtraEditors.SpinEdit();
            this.label20 = new DevExpress.XtraEditors.LabelControl();
            this.label19 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chb_Enable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbEnableState)).BeginInit();
            this.gbEnableState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadioButton_Disable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioButton_Enable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chb_Enable
            // 
            this.chb_Enable.Location = new System.Drawing.Point(0, 0);
            this.chb_Enable.Name = "chb_Enable";
            this.chb_Enable.Properties.Caption = "啟用";
            this.chb_Enable.Size = new System.Drawing.Size(144, 19);
            this.chb_Enable.TabIndex = 25;
            this.chb_Enable.CheckedChanged += new System.EventHandler(this.chb_Enable_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.varComboBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.gbEnableState);
            this.panel1.Controls.Add(this.numMax);
            this.panel1.Controls.Add(this.numMin);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 152);
            this.panel1.TabIndex = 26;
            // 
            // varComboBox1
            // 
            this.varComboBox1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.varComboBox1.Appearance.Options.UseFont = true;
            this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox1.fArray = false;
            this.varComboBox1.fBool = true;
            this.varComboBox1.fByte = true;
            this.varComboBox1.fChar = true;
            this.varComboBox1.fDWord = true;
            this.varComboBox1.fFloat = false;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(80, 16);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(136, 24);
            this.varComboBox1.TabIndex = 16;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 14);
            this.label2.TabIndex = 15;
            // 
            // gbEnableState
            // 
            this.gbEnableState.Controls.Add(this.RadioButton_Disable);
            this.gbEnableState.Controls.Add(this.RadioButton_Enable);
            this.gbEnableState.Location = new System.Drawing.Point(232, 16);
            this.gbEnableState.Name = "gbEnableState";
            this.gbEnableState.Size = new System.Drawing.Size(104, 88);
            this.gbEnableState.TabIndex = 14;
            this.gbEnableState.Text = "狀態";
            // 
            // RadioButton_Disable
            // 
            this.RadioButton_Disable.Location = new System.Drawing.Point(16, 56);
            this.RadioButton_Disable.Name = "RadioButton_Disable";
            this.RadioButton_Disable.Properties.Caption = "隱藏";
            this.RadioButton_Disable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.RadioButton_Disable.Properties.RadioGroupIndex = 0;
            this.RadioButton_Disable.Size = new System.Drawing.Size(75, 19);
            this.RadioButton_Disable.TabIndex = 1;
            this.RadioButton_Disable.TabStop = false;
            this.RadioButton_Disable.CheckedChanged += new System.EventHandler(this.RadioButton_Disable_CheckedChanged);
            // 
            // RadioButton_Enable
            // 
            this.RadioButton_Enable.EditValue = true;
            this.RadioButton_Enable.Location = new System.Drawing.Point(16, 32);
            this.RadioButton_Enable.Name = "RadioButton_Enable";
            this.RadioButton_Enable.Properties.Caption = "顯示";
            this.RadioButton_Enable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.RadioButton_Enable.Properties.RadioGroupIndex = 0;
            this.RadioButton_Enable.Size = new System.Drawing.Size(75, 19);
            this.RadioButton_Enable.TabIndex = 0;
            this.RadioButton_Enable.CheckedChanged += new System.EventHandler(this.radTrue_CheckedChanged);
            // 
            // numMax
            // 
            this.numMax.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numMax.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numMax.Location = new System.Drawing.Point(80, 80);
            this.numMax.Name = "numMax";
            this.numMax.Properties.Appearance.Options.UseTextOptions = true;
            this.numMax.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMax.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numMax.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMax.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numMax.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMax.Properties.AutoHeight = false;
            this.numMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numMax.Properties.Mask.EditMask = "d";
            this.numMax.Properties.MaxValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            0});
            this.numMax.Properties.MinValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numMax.Size = new System.Drawing.Size(136, 24);
            this.numMax.TabIndex = 13;
            this.numMax.ValueChanged += new System.EventHandler(this.numMax_ValueChanged);
            // 
            // numMin
            // 
            this.numMin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numMin.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numMin.Location = new System.Drawing.Point(80, 48);
            this.numMin.Name = "numMin";
            this.numMin.Properties.Appearance.Options.UseTextOptions = true;
            this.numMin.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMin.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numMin.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMin.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numMin.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numMin.Properties.AutoHeight = false;
            this.numMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numMin.Properties.Mask.EditMask = "d";
            this.numMin.Properties.MaxValue = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numMin.Properties.MinValue = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.numMin.Size = new System.Drawing.Size(136, 24);
            this.numMin.TabIndex = 12;
            this.numMin.ValueChanged += new System.EventHandler(this.numMin_ValueChanged);
            // 
            // label20
            // 
            this.label20.Appearance.Options.UseTextOptions = true;
            this.label20.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label20.Location = new System.Drawing.Point(16, 84);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(36, 14);
            this.label20.TabIndex = 10;
            this.label20.Text = "結束值";
            // 
            // label19
            // 
            this.label19.Appearance.Options.UseTextOptions = true;
            this.label19.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label19.Location = new System.Drawing.Point(16, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(36, 14);
            this.label19.TabIndex = 9;
            this.label19.Text = "起始值";
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 8;
            this.label1.Text = "變量";
            // 
            // Panel_Enable
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chb_Enable);
            this.Name = "Panel_Enable";
            this.Size = new System.Drawing.Size(352, 176);
            ((System.ComponentModel.ISupportInitialize)(this.chb_Enable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbEnableState)).EndInit();
            this.gbEnableState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RadioButton_Disable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioButton_Enable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMin.Properties)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion


        private DevExpress.XtraEditors.CheckEdit chb_Enable;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.CheckEdit RadioButton_Disable;
        private DevExpress.XtraEditors.CheckEdit RadioButton_Enable;
        private DevExpress.XtraEditors.SpinEdit numMax;
        private DevExpress.XtraEditors.SpinEdit numMin;
        private DevExpress.XtraEditors.LabelControl label20;
        private DevExpress.XtraEditors.LabelControl label19;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.GroupControl gbEnableState;
        private VarComboBox varComboBox1;

    
    }
}
