using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio {
	public class CreateScreenDialog : DevExpress.XtraEditors.XtraForm, UI.IRedrawAllContent {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;

		private UI.ColorButtonEx colorButtonEx1;
		private DevExpress.XtraEditors.SpinEdit spinEdit1;
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;

		Project.IProject _project;
		public Project.IProject Project {
			get { return this._project; }
			set { this._project = value; }
		}
		#region Properties
		public string ScreenName {
			get { return textEdit1.Text; }
			set { textEdit1.Text = value; }
		}

		public int PageCode {
			get { return (int)spinEdit1.Value; }
			set { spinEdit1.Value = value; }
		}

		public System.Drawing.Color ScreenBackColor {
			get { return colorButtonEx1.SelectColor; }
			set { colorButtonEx1.SelectColor = value; }
		}

		public Component.ScreenTypes ScreenType {
			get { return (Component.ScreenTypes)(comboBoxEdit1.SelectedIndex + 1); }
			set { comboBoxEdit1.SelectedIndex = (int)value - 1; }
		}
		#endregion Properties
		#region Constructor/Dispose
		public CreateScreenDialog() {
			InitializeComponent();
			comboBoxEdit1.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}
		#endregion Constructor/Dispose
		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.colorButtonEx1 = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "畫面名稱";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 26);
			this.label2.TabIndex = 2;
			this.label2.Text = "畫面頁碼";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 24);
			this.label3.TabIndex = 4;
			this.label3.Text = "背景色";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// colorButtonEx1
			// 
			this.colorButtonEx1.Location = new System.Drawing.Point(88, 104);
			this.colorButtonEx1.Name = "colorButtonEx1";
			this.colorButtonEx1.SelectColor = System.Drawing.SystemColors.Control;
			this.colorButtonEx1.Size = new System.Drawing.Size(112, 26);
			this.colorButtonEx1.TabIndex = 17;
			this.colorButtonEx1.OnColorChanged += new System.EventHandler(this.colorButtonEx1_OnColorChanged);
			// 
			// spinEdit1
			// 
			this.spinEdit1.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinEdit1.Location = new System.Drawing.Point(88, 43);
			this.spinEdit1.Name = "spinEdit1";
			this.spinEdit1.Properties.Appearance.Options.UseTextOptions = true;
			this.spinEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.spinEdit1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.spinEdit1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.spinEdit1.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.spinEdit1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.spinEdit1.Properties.AutoHeight = false;
			this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEdit1.Properties.Mask.EditMask = "d";
			this.spinEdit1.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.spinEdit1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spinEdit1.Properties.ValidateOnEnterKey = true;
			this.spinEdit1.Size = new System.Drawing.Size(112, 21);
			this.spinEdit1.TabIndex = 18;
			// 
			// textEdit1
			// 
			this.textEdit1.Location = new System.Drawing.Point(88, 9);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.AutoHeight = false;
			this.textEdit1.Size = new System.Drawing.Size(224, 24);
			this.textEdit1.TabIndex = 19;
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(240, 144);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(72, 25);
			this.simpleButton1.TabIndex = 20;
			this.simpleButton1.Text = "Cancel";
			this.simpleButton1.Click += new System.EventHandler(this.button2_Click);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(160, 144);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(72, 25);
			this.simpleButton2.TabIndex = 21;
			this.simpleButton2.Text = "OK";
			this.simpleButton2.Click += new System.EventHandler(this.button1_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 80);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 22;
			this.label4.Text = "畫面類型";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxEdit1
			// 
			this.comboBoxEdit1.EditValue = "Base Screen";
			this.comboBoxEdit1.Location = new System.Drawing.Point(88, 72);
			this.comboBoxEdit1.Name = "comboBoxEdit1";
			this.comboBoxEdit1.Properties.AutoHeight = false;
			this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEdit1.Properties.Items.AddRange(new object[] {
            "Base Screen",
            "Window"});
			this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEdit1.Properties.ValidateOnEnterKey = true;
			this.comboBoxEdit1.Size = new System.Drawing.Size(112, 24);
			this.comboBoxEdit1.TabIndex = 23;
			// 
			// CreateScreenDialog
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(320, 176);
			this.Controls.Add(this.comboBoxEdit1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.textEdit1);
			this.Controls.Add(this.spinEdit1);
			this.Controls.Add(this.colorButtonEx1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateScreenDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "建立畫面";
			this.Load += new System.EventHandler(this.CreateScreenDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		string msg1 = "指定的頁碼已存在!";
		string msg2 = "錯誤";
		private void button1_Click(object sender, System.EventArgs e) {
			if(this._project.Screens.GetScreen(this.PageCode) != null) {
				DevExpress.XtraEditors.XtraMessageBox.Show(this,msg1,msg2,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		private void button2_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		public void RedrawAllContent() {
			Service.PropertyService ps = (Service.PropertyService)Service.ServiceManager.GetService("PropertyService");
			Service.IResourceService res = (Service.IResourceService)Service.ServiceManager.GetService("ResourceService");

			//update font
			this.Font = new System.Drawing.Font((string)ps.GetProperty("SystemFontName","Tahoma")
				, this.Font.Size);
			UpdateAllFont(this.Controls);
			//update text
			System.Resources.ResourceManager rm = res.CreateResourceManager("CreateScreenDialog.Resource");
			this.Text = rm.GetString("Title");
			label1.Text = rm.GetString("Name");
			label2.Text = rm.GetString("PageCode");
			label3.Text = rm.GetString("BackColor");
			label4.Text = rm.GetString("ScreenType");
			simpleButton2.Text = rm.GetString("OK");
			simpleButton1.Text = rm.GetString("Cancel");
			msg1 = rm.GetString("Msg1");
			msg2 = rm.GetString("Msg2");
		}
		void UpdateAllFont(System.Windows.Forms.Control.ControlCollection list) {
			foreach (System.Windows.Forms.Control control in list) {
				if(control.Font.Equals(this.Font))
					control.Font = this.Font;
				else control.Font = new Font(this.Font.Name, control.Font.Size);
				if(control.Controls.Count > 0) {
					UpdateAllFont(control.Controls);
				}
			}
		}

		private void CreateScreenDialog_Load(object sender, System.EventArgs e) {
			RedrawAllContent();
		}

		private void colorButtonEx1_OnColorChanged(object sender, System.EventArgs e) {
		
		}
	}
}
