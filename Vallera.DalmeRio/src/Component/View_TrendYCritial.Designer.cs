namespace Vallera.DalmeRio.Component
{
	partial class View_TrendYCritial
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			this.MaxLimitGB = new DevExpress.XtraEditors.GroupControl();
			this.MaxCK = new DevExpress.XtraEditors.CheckEdit();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.MaxPanel = new DevExpress.XtraEditors.PanelControl();
			this.MaxStyleCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label6 = new DevExpress.XtraEditors.LabelControl();
			this.MaxLineColor = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.label5 = new DevExpress.XtraEditors.LabelControl();
			this.MaxLineWidthNUD = new DevExpress.XtraEditors.SpinEdit();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.MaxStyleNUD = new DevExpress.XtraEditors.SpinEdit();
			this.MaxStyleVarCB = new Vallera.DalmeRio.VarComboBox();
			this.MinLimitGB = new DevExpress.XtraEditors.GroupControl();
			this.MinCK = new DevExpress.XtraEditors.CheckEdit();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.MinPanel = new DevExpress.XtraEditors.PanelControl();
			this.MinStyleCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label9 = new DevExpress.XtraEditors.LabelControl();
			this.MinLineColor = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.label8 = new DevExpress.XtraEditors.LabelControl();
			this.MinLineWidthNUD = new DevExpress.XtraEditors.SpinEdit();
			this.label7 = new DevExpress.XtraEditors.LabelControl();
			this.MinStyleNUD = new DevExpress.XtraEditors.SpinEdit();
			this.MinStyleVarCB = new Vallera.DalmeRio.VarComboBox();
			((System.ComponentModel.ISupportInitialize)(this.MaxLimitGB)).BeginInit();
			this.MaxLimitGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxPanel)).BeginInit();
			this.MaxPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxLineWidthNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxStyleCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxStyleNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxCK.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinLimitGB)).BeginInit();
			this.MinLimitGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MinPanel)).BeginInit();
			this.MinPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MinLineWidthNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinStyleCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinStyleNUD.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MinCK.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// MaxLimitGB
			// 
			this.MaxLimitGB.Controls.Add(this.MaxPanel);
			this.MaxLimitGB.Controls.Add(this.panel3);
			this.MaxLimitGB.Location = new System.Drawing.Point(8, 8);
			this.MaxLimitGB.Name = "MaxLimitGB";
			this.MaxLimitGB.Size = new System.Drawing.Size(328, 160);
			this.MaxLimitGB.TabIndex = 7;
			this.MaxLimitGB.Text = "上限臨界值";
			// 
			// MaxCK
			// 
			this.MaxCK.EditValue = true;
			this.MaxCK.Location = new System.Drawing.Point(8, 4);
			this.MaxCK.Name = "MaxCK";
			this.MaxCK.Properties.Caption = "Is Use";
			this.MaxCK.Size = new System.Drawing.Size(112, 19);
			this.MaxCK.TabIndex = 0;
			this.MaxCK.CheckedChanged += new System.EventHandler(this.MaxCK_CheckedChanged);
			// 
			// panel3
			// 
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.MaxCK);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(2, 21);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(324, 27);
			this.panel3.TabIndex = 0;
			// 
			// MaxPanel
			// 
			this.MaxPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.MaxPanel.Controls.Add(this.MaxLineColor);
			this.MaxPanel.Controls.Add(this.MaxLineWidthNUD);
			this.MaxPanel.Controls.Add(this.MaxStyleCB);
			this.MaxPanel.Controls.Add(this.label6);
			this.MaxPanel.Controls.Add(this.label5);
			this.MaxPanel.Controls.Add(this.label3);
			this.MaxPanel.Controls.Add(this.MaxStyleNUD);
			this.MaxPanel.Controls.Add(this.MaxStyleVarCB);
			this.MaxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MaxPanel.Location = new System.Drawing.Point(2, 48);
			this.MaxPanel.Name = "MaxPanel";
			this.MaxPanel.Size = new System.Drawing.Size(324, 110);
			this.MaxPanel.TabIndex = 1;
			// 
			// MaxStyleCB
			// 
			this.MaxStyleCB.Location = new System.Drawing.Point(80, 8);
			this.MaxStyleCB.Name = "MaxStyleCB";
			// 
			// 
			// 
			this.MaxStyleCB.Properties.AutoHeight = false;
			this.MaxStyleCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.MaxStyleCB.Properties.Items.AddRange(new object[] {
			"常數",
			"變量"});
			this.MaxStyleCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.MaxStyleCB.Size = new System.Drawing.Size(104, 24);
			this.MaxStyleCB.TabIndex = 3;
			this.MaxStyleCB.SelectedIndexChanged += new System.EventHandler(this.MaxStyleCB_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Appearance.Options.UseTextOptions = true;
			this.label6.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label6.Location = new System.Drawing.Point(8, 78);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 14);
			this.label6.TabIndex = 2;
			this.label6.Text = "Line Color";
			// 
			// MaxLineColor
			// 
			this.MaxLineColor.Location = new System.Drawing.Point(80, 72);
			this.MaxLineColor.Name = "MaxLineColor";
			this.MaxLineColor.SelectColor = global::System.Drawing.SystemColors.Control;
			this.MaxLineColor.Size = new System.Drawing.Size(104, 24);
			this.MaxLineColor.TabIndex = 16;
			this.MaxLineColor.OnColorChanged += new System.EventHandler(this.MaxLineColor_OnColorChange);
			// 
			// label5
			// 
			this.label5.Appearance.Options.UseTextOptions = true;
			this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label5.Location = new System.Drawing.Point(8, 46);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 14);
			this.label5.TabIndex = 1;
			this.label5.Text = "Line Width";
			// 
			// MaxLineWidthNUD
			// 
			this.MaxLineWidthNUD.EditValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.MaxLineWidthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.MaxLineWidthNUD.Location = new System.Drawing.Point(80, 40);
			this.MaxLineWidthNUD.Name = "MaxLineWidthNUD";
			this.MaxLineWidthNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.MaxLineWidthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxLineWidthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.MaxLineWidthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxLineWidthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.MaxLineWidthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxLineWidthNUD.Properties.AutoHeight = false;
			this.MaxLineWidthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MaxLineWidthNUD.Properties.Mask.EditMask = "d";
			this.MaxLineWidthNUD.Properties.MaxValue = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.MaxLineWidthNUD.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.MaxLineWidthNUD.Size = new System.Drawing.Size(104, 24);
			this.MaxLineWidthNUD.TabIndex = 14;
			this.MaxLineWidthNUD.ValueChanged += new System.EventHandler(this.MaxLineWithNUD_ValueChanged);
			// 
			// label3
			// 
			this.label3.Appearance.Options.UseTextOptions = true;
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label3.Location = new System.Drawing.Point(8, 14);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 14);
			this.label3.TabIndex = 0;
			this.label3.Text = "Style";
			// 
			// MaxStyleNUD
			// 
			this.MaxStyleNUD.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.MaxStyleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.MaxStyleNUD.Location = new System.Drawing.Point(192, 8);
			this.MaxStyleNUD.Name = "MaxStyleNUD";
			this.MaxStyleNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.MaxStyleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxStyleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.MaxStyleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxStyleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.MaxStyleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MaxStyleNUD.Properties.AutoHeight = false;
			this.MaxStyleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MaxStyleNUD.Properties.Mask.EditMask = "d";
			this.MaxStyleNUD.Size = new System.Drawing.Size(120, 24);
			this.MaxStyleNUD.TabIndex = 13;
			this.MaxStyleNUD.ValueChanged += new System.EventHandler(this.MaxStyleNUD_ValueChanged);
			// 
			// MaxStyleVarCB
			// 
			this.MaxStyleVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.MaxStyleVarCB.Location = new System.Drawing.Point(192, 8);
			this.MaxStyleVarCB.Name = "MaxStyleVarCB";
			this.MaxStyleVarCB.Project = null;
			this.MaxStyleVarCB.Size = new System.Drawing.Size(120, 24);
			this.MaxStyleVarCB.TabIndex = 12;
			this.MaxStyleVarCB.ChoiceChanged += new System.EventHandler(this.MaxVarCB_ChoiceChanged);
			this.MaxStyleVarCB.fArray = true;
			this.MaxStyleVarCB.fBool = false;
			this.MaxStyleVarCB.fByte = true;
			this.MaxStyleVarCB.fChar = true;
			this.MaxStyleVarCB.fDWord = true;
			this.MaxStyleVarCB.fFloat = false;
			this.MaxStyleVarCB.fInt = true;
			this.MaxStyleVarCB.fLong = true;
			this.MaxStyleVarCB.fString = false;
			this.MaxStyleVarCB.fWord = true;
			// 
			// MinLimitGB
			// 
			this.MinLimitGB.Controls.Add(this.MinPanel);
			this.MinLimitGB.Controls.Add(this.panel1);
			this.MinLimitGB.Location = new System.Drawing.Point(344, 8);
			this.MinLimitGB.Name = "MinLimitGB";
			this.MinLimitGB.Size = new System.Drawing.Size(328, 160);
			this.MinLimitGB.TabIndex = 8;
			this.MinLimitGB.Text = "下限臨界值";
			// 
			// MinCK
			// 
			this.MinCK.EditValue = true;
			this.MinCK.Location = new System.Drawing.Point(8, 4);
			this.MinCK.Name = "MinCK";
			this.MinCK.Properties.Caption = "Is Use";
			this.MinCK.Size = new System.Drawing.Size(112, 19);
			this.MinCK.TabIndex = 0;
			this.MinCK.CheckedChanged += new System.EventHandler(this.MinCK_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.MinCK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(2, 21);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(324, 27);
			this.panel1.TabIndex = 0;
			// 
			// MinPanel
			// 
			this.MinPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.MinPanel.Controls.Add(this.MinLineColor);
			this.MinPanel.Controls.Add(this.MinLineWidthNUD);
			this.MinPanel.Controls.Add(this.MinStyleCB);
			this.MinPanel.Controls.Add(this.label9);
			this.MinPanel.Controls.Add(this.label8);
			this.MinPanel.Controls.Add(this.label7);
			this.MinPanel.Controls.Add(this.MinStyleNUD);
			this.MinPanel.Controls.Add(this.MinStyleVarCB);
			this.MinPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MinPanel.Location = new System.Drawing.Point(2, 48);
			this.MinPanel.Name = "MinPanel";
			this.MinPanel.Size = new System.Drawing.Size(324, 110);
			this.MinPanel.TabIndex = 1;
			// 
			// MinStyleCB
			// 
			this.MinStyleCB.Location = new System.Drawing.Point(80, 8);
			this.MinStyleCB.Name = "MinStyleCB";
			// 
			// 
			// 
			this.MinStyleCB.Properties.AutoHeight = false;
			this.MinStyleCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.MinStyleCB.Properties.Items.AddRange(new object[] {
			"常數",
			"變量"});
			this.MinStyleCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.MinStyleCB.Size = new System.Drawing.Size(104, 24);
			this.MinStyleCB.TabIndex = 3;
			this.MinStyleCB.SelectedIndexChanged += new System.EventHandler(this.MinStyleCB_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.Appearance.Options.UseTextOptions = true;
			this.label9.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label9.Location = new System.Drawing.Point(8, 78);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 14);
			this.label9.TabIndex = 2;
			this.label9.Text = "Line Color";
			// 
			// MinLineColor
			// 
			this.MinLineColor.Location = new System.Drawing.Point(80, 72);
			this.MinLineColor.Name = "MinLineColor";
			this.MinLineColor.SelectColor = global::System.Drawing.SystemColors.Control;
			this.MinLineColor.Size = new System.Drawing.Size(104, 24);
			this.MinLineColor.TabIndex = 16;
			this.MinLineColor.OnColorChanged += new System.EventHandler(this.MinLineColor_OnColorChange);
			// 
			// label8
			// 
			this.label8.Appearance.Options.UseTextOptions = true;
			this.label8.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label8.Location = new System.Drawing.Point(8, 46);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(59, 14);
			this.label8.TabIndex = 1;
			this.label8.Text = "Line Width";
			// 
			// MinLineWidthNUD
			// 
			this.MinLineWidthNUD.EditValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.MinLineWidthNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.MinLineWidthNUD.Location = new System.Drawing.Point(80, 40);
			this.MinLineWidthNUD.Name = "MinLineWidthNUD";
			this.MinLineWidthNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.MinLineWidthNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinLineWidthNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.MinLineWidthNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinLineWidthNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.MinLineWidthNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinLineWidthNUD.Properties.AutoHeight = false;
			this.MinLineWidthNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MinLineWidthNUD.Properties.Mask.EditMask = "d";
			this.MinLineWidthNUD.Properties.MaxValue = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.MinLineWidthNUD.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.MinLineWidthNUD.Size = new System.Drawing.Size(104, 24);
			this.MinLineWidthNUD.TabIndex = 14;
			this.MinLineWidthNUD.ValueChanged += new System.EventHandler(this.MinLineWidthNUD_ValueChanged);
			// 
			// label7
			// 
			this.label7.Appearance.Options.UseTextOptions = true;
			this.label7.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label7.Location = new System.Drawing.Point(8, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(27, 14);
			this.label7.TabIndex = 0;
			this.label7.Text = "Style";
			// 
			// MinStyleNUD
			// 
			this.MinStyleNUD.EditValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.MinStyleNUD.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.MinStyleNUD.Location = new System.Drawing.Point(192, 8);
			this.MinStyleNUD.Name = "MinStyleNUD";
			this.MinStyleNUD.Properties.Appearance.Options.UseTextOptions = true;
			this.MinStyleNUD.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinStyleNUD.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.MinStyleNUD.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinStyleNUD.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.MinStyleNUD.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.MinStyleNUD.Properties.AutoHeight = false;
			this.MinStyleNUD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.MinStyleNUD.Properties.Mask.EditMask = "d";
			this.MinStyleNUD.Size = new System.Drawing.Size(120, 24);
			this.MinStyleNUD.TabIndex = 13;
			this.MinStyleNUD.ValueChanged += new System.EventHandler(this.MinStyleNUD_ValueChanged);
			// 
			// MinStyleVarCB
			// 
			this.MinStyleVarCB.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.MinStyleVarCB.Location = new System.Drawing.Point(192, 8);
			this.MinStyleVarCB.Name = "MinStyleVarCB";
			this.MinStyleVarCB.Project = null;
			this.MinStyleVarCB.Size = new System.Drawing.Size(120, 24);
			this.MinStyleVarCB.TabIndex = 12;
			this.MinStyleVarCB.ChoiceChanged += new System.EventHandler(this.MinStyleVarCB_ChoiceChanged);
			this.MinStyleVarCB.fArray = true;
			this.MinStyleVarCB.fBool = false;
			this.MinStyleVarCB.fByte = true;
			this.MinStyleVarCB.fChar = true;
			this.MinStyleVarCB.fDWord = true;
			this.MinStyleVarCB.fFloat = false;
			this.MinStyleVarCB.fInt = true;
			this.MinStyleVarCB.fLong = true;
			this.MinStyleVarCB.fString = false;
			this.MinStyleVarCB.fWord = true;
			// 
			// View_TrendYCritial
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.MinLimitGB);
			this.Controls.Add(this.MaxLimitGB);
			this.Name = "View_TrendYCritial";
			this.Size = new System.Drawing.Size(680, 176);
			((System.ComponentModel.ISupportInitialize)(this.MaxLimitGB)).EndInit();
			this.MaxLimitGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MaxPanel)).EndInit();
			this.MaxPanel.ResumeLayout(false);
			this.MaxPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxLineWidthNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxStyleCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxStyleNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MaxCK.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinLimitGB)).EndInit();
			this.MinLimitGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MinPanel)).EndInit();
			this.MinPanel.ResumeLayout(false);
			this.MinPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MinStyleCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinLineWidthNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinStyleNUD.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MinCK.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
