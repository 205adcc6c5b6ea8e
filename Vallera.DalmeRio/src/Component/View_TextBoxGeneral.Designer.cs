namespace Vallera.DalmeRio.Component 
{
	partial class View_TextBoxGeneral
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.IsInputCK = new DevExpress.XtraEditors.CheckEdit();
			this.IsUseStarCK = new DevExpress.XtraEditors.CheckEdit();
			this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
			this.RenewCB = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IsInputCK.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IsUseStarCK.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RenewCB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.IsInputCK);
			this.groupBox1.Controls.Add(this.IsUseStarCK);
			this.groupBox1.Controls.Add(this.varComboBox2);
			this.groupBox1.Controls.Add(this.RenewCB);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.varComboBox1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 136);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.Text = "General";
			// 
			// IsInputCK
			// 
			this.IsInputCK.Location = new System.Drawing.Point(264, 96);
			this.IsInputCK.Name = "IsInputCK";
			// 
			// IsInputCK.Properties
			// 
			this.IsInputCK.Properties.Caption = "Read Only";
			this.IsInputCK.Size = new System.Drawing.Size(128, 19);
			this.IsInputCK.TabIndex = 18;
			this.IsInputCK.CheckedChanged += new System.EventHandler(this.IsInputCK_CheckedChanged);
			// 
			// IsUseStarCK
			// 
			this.IsUseStarCK.Location = new System.Drawing.Point(104, 96);
			this.IsUseStarCK.Name = "IsUseStarCK";
			// 
			// IsUseStarCK.Properties
			// 
			this.IsUseStarCK.Properties.Caption = "Use \"＊\" to show";
			this.IsUseStarCK.Size = new System.Drawing.Size(128, 19);
			this.IsUseStarCK.TabIndex = 17;
			this.IsUseStarCK.CheckedChanged += new System.EventHandler(this.IsUseStarCK_CheckedChanged);
			// 
			// varComboBox2
			// 
			this.varComboBox2.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.varComboBox2.fArray = false;
			this.varComboBox2.fBool = true;
			this.varComboBox2.fByte = false;
			this.varComboBox2.fChar = false;
			this.varComboBox2.fDWord = false;
			this.varComboBox2.fFloat = false;
			this.varComboBox2.fInt = false;
			this.varComboBox2.fLong = false;
			this.varComboBox2.fString = false;
			this.varComboBox2.fWord = false;
			this.varComboBox2.Location = new System.Drawing.Point(264, 64);
			this.varComboBox2.Name = "varComboBox2";
			this.varComboBox2.Project = null;
			this.varComboBox2.Size = new System.Drawing.Size(128, 24);
			this.varComboBox2.TabIndex = 16;
			this.varComboBox2.Visible = false;
			this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
			// 
			// RenewCB
			// 
			this.RenewCB.Location = new System.Drawing.Point(104, 64);
			this.RenewCB.Name = "RenewCB";
			this.RenewCB.Properties.AutoHeight = false;
			this.RenewCB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.RenewCB.Properties.Items.AddRange(new object[] {
																	"資料變動",
																	"位元觸發(正緣)",
																	"位元觸發(負緣)",
																	"位元狀態改變(正負緣)"});
			this.RenewCB.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.RenewCB.Size = new System.Drawing.Size(144, 24);
			this.RenewCB.TabIndex = 5;
			this.RenewCB.SelectedIndexChanged += new System.EventHandler(this.RenewCB_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Appearance.Options.UseTextOptions = true;
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label3.Location = new System.Drawing.Point(16, 69);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(73, 14);
			this.label3.TabIndex = 3;
			this.label3.Text = "Updata Mode";
			// 
			// varComboBox1
			// 
			this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.varComboBox1.fArray = true;
			this.varComboBox1.fBool = false;
			this.varComboBox1.fByte = false;
			this.varComboBox1.fChar = false;
			this.varComboBox1.fDWord = false;
			this.varComboBox1.fFloat = false;
			this.varComboBox1.fInt = false;
			this.varComboBox1.fLong = false;
			this.varComboBox1.fString = false;
			this.varComboBox1.fWord = true;
			this.varComboBox1.Location = new System.Drawing.Point(104, 32);
			this.varComboBox1.Name = "varComboBox1";
			this.varComboBox1.Project = null;
			this.varComboBox1.Size = new System.Drawing.Size(288, 24);
			this.varComboBox1.TabIndex = 1;
			this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(16, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Variable";
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.comboBoxEdit2);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.comboBoxEdit1);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Location = new System.Drawing.Point(424, 8);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(192, 136);
			this.groupControl1.TabIndex = 3;
			this.groupControl1.Text = "Format";
			// 
			// comboBoxEdit2
			// 
			this.comboBoxEdit2.Location = new System.Drawing.Point(8, 104);
			this.comboBoxEdit2.Name = "comboBoxEdit2";
			this.comboBoxEdit2.Properties.AutoHeight = false;
			this.comboBoxEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit2.Properties.Items.AddRange(new object[] {
																		  "AB-Storage from High byte.",
																		  "BA-Storage from low byte."});
			this.comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit2.Properties.ValidateOnEnterKey = true;
			this.comboBoxEdit2.Size = new System.Drawing.Size(179, 24);
			this.comboBoxEdit2.TabIndex = 6;
			this.comboBoxEdit2.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit2_SelectedValueChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Location = new System.Drawing.Point(8, 83);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(180, 14);
			this.labelControl2.TabIndex = 5;
			this.labelControl2.Text = "Storage Order of Multi-byte Data";
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.EditValue = "1";
			this.comboBoxEdit1.Location = new System.Drawing.Point(8, 48);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.AutoHeight = false;
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
																		  "1 Byte",
																		  "2 Byte"});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Properties.ValidateOnEnterKey = true;
			this.comboBoxEdit1.Size = new System.Drawing.Size(179, 24);
			this.comboBoxEdit1.TabIndex = 4;
			this.comboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(8, 27);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(95, 14);
			this.labelControl1.TabIndex = 3;
			this.labelControl1.Text = "Character Length";
			// 
			// View_TextBoxGeneral
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.groupBox1);
			this.Name = "View_TextBoxGeneral";
			this.Size = new System.Drawing.Size(621, 152);
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.IsInputCK.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IsUseStarCK.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RenewCB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private DevExpress.XtraEditors.LabelControl label1;
		private Vallera.DalmeRio.VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.ComboBoxEdit RenewCB;
		private Vallera.DalmeRio.VarComboBox varComboBox2;
		private DevExpress.XtraEditors.CheckEdit IsUseStarCK;
		private DevExpress.XtraEditors.CheckEdit IsInputCK;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
	}
}
