/*
 * Modal dialog for picking an HMI model from HmiManager's list, showing its description in a
 * read-only memo. It reports the chosen ID through HmiID. The result stays Cancel unless OK is
 * pressed with a model selected. Captions come from a language-specific resource set, and the
 * system font is applied to every control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Dialogue
{
	public class SelectHmiDialog : DevExpress.XtraEditors.XtraForm
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.ComboBoxEdit cbHmiModel;
		private DevExpress.XtraEditors.SimpleButton yesbtn;
		private DevExpress.XtraEditors.SimpleButton nobtn;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private int					_hmiID = 0;
		public int HmiID
		{
			get { return (_hmiID); }
			set 
			{ 
				_hmiID = value;
				// Also selects the matching device in the combo box, so a caller can preselect a
				// model before showing the dialog.
				cbHmiModel.SelectedItem = HmiManager.Hmi.GetHmi(value);
			}
		}

		public SelectHmiDialog()
		{
			InitializeComponent();

			cbHmiModel.Properties.Items.Clear();
			cbHmiModel.Properties.Items.AddRange(HmiManager.Hmi.GetHmi());
			// No model starts selected, so OK does nothing until the user picks one.
			cbHmiModel.SelectedIndex = -1;
			// The cancel button and the window close box both leave this result as Cancel.
			this.DialogResult = DialogResult.Cancel;
			UpdateUI();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{			
			ResourceManager resources = new ResourceManager(typeof(SelectHmiDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.cbHmiModel = new DevExpress.XtraEditors.ComboBoxEdit();
			this.yesbtn = new DevExpress.XtraEditors.SimpleButton();
			this.nobtn = new DevExpress.XtraEditors.SimpleButton();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.cbHmiModel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "HMI";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbHmiModel
			// 
			this.cbHmiModel.Location = new System.Drawing.Point(64, 9);
			this.cbHmiModel.Name = "cbHmiModel";
			this.cbHmiModel.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbHmiModel.Properties.Appearance.Options.UseFont = true;
			this.cbHmiModel.Properties.AutoHeight = false;
			this.cbHmiModel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbHmiModel.Properties.Sorted = true;
			this.cbHmiModel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cbHmiModel.Size = new System.Drawing.Size(184, 24);
			this.cbHmiModel.TabIndex = 22;
			this.cbHmiModel.SelectedIndexChanged += new System.EventHandler(this.cbHmiModel_SelectedIndexChanged);
			// 
			// yesbtn
			// 
			this.yesbtn.Image = ((System.Drawing.Image)(resources.GetObject("yesbtn.Image")));
			this.yesbtn.Location = new System.Drawing.Point(112, 224);
			this.yesbtn.Name = "yesbtn";
			this.yesbtn.Size = new System.Drawing.Size(64, 28);
			this.yesbtn.TabIndex = 23;
			this.yesbtn.Text = "OK";
			this.yesbtn.Click += new System.EventHandler(this.yesbtn_Click);
			// 
			// nobtn
			// 
			this.nobtn.Image = ((System.Drawing.Image)(resources.GetObject("nobtn.Image")));
			this.nobtn.Location = new System.Drawing.Point(184, 224);
			this.nobtn.Name = "nobtn";
			this.nobtn.Size = new System.Drawing.Size(64, 28);
			this.nobtn.TabIndex = 24;
			this.nobtn.Text = "Cancel";
			this.nobtn.Click += new System.EventHandler(this.nobtn_Click);
			// 
			// memoEdit1
			// 
			this.memoEdit1.Location = new System.Drawing.Point(8, 43);
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.memoEdit1.Properties.Appearance.Options.UseFont = true;
			this.memoEdit1.Properties.ReadOnly = true;
			this.memoEdit1.Size = new System.Drawing.Size(240, 173);
			this.memoEdit1.TabIndex = 25;
			// 
			// SelectHmiDialog
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(256, 257);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.nobtn,
																		  this.yesbtn,
																		  this.cbHmiModel,
																		  this.label1,
																		  this.memoEdit1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectHmiDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "HMI Select...";
			((System.ComponentModel.ISupportInitialize)(this.cbHmiModel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}	

		#region Private Method
		private void cbHmiModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			HmiDevice	hmi = cbHmiModel.SelectedItem as HmiDevice;

			if (hmi == null)
			{
				memoEdit1.Text = "";
				return;
			}
			// The "describe" property is expected to be a string.
			memoEdit1.Text = (string) hmi.GetProperty("describe");
		}

		private void yesbtn_Click(object sender, System.EventArgs e)
		{
			HmiDevice	hmi = cbHmiModel.SelectedItem as HmiDevice;

			// With no selection the dialog stays open and focus returns to the combo box.
			if (hmi == null)
			{
				this.cbHmiModel.Focus();
				return;
			}
			_hmiID = hmi.ID;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	
		private void nobtn_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}
	
		private void UpdateUI()
		{
			// The resource base name depends on the current UI language setting.
			string				lang =  "Vallera.DalmeRio.HMI." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager	resources = new ResourceManager(lang,this.GetType().Assembly);

			this.Text = resources.GetString("Caption");
			this.yesbtn.Text = resources.GetString("OK");
			this.nobtn.Text = resources.GetString("Cancel");
			
			// The font face comes from the SystemFontName property, defaulting to Tahoma, while
			// the form keeps its current size.
			this.Font = new System.Drawing.Font((string) ServiceManager.PropertyService.GetProperty("SystemFontName","Tahoma"),this.Font.Size);
			UpdateAllFont(this.Controls);
		}

		private void UpdateAllFont(Control.ControlCollection list)
		{
			foreach (Control ctrl in list)
			{
				// Controls that match the form's font take it directly. Others keep their own size
				// but switch to the form's face, and this recurses into child controls.
				if (ctrl.Font.Equals(this.Font))
					ctrl.Font = this.Font;
				else
					ctrl.Font = new Font(this.Font.Name,ctrl.Font.Size);

				if (ctrl.Controls.Count>0)
					UpdateAllFont(ctrl.Controls);
			}
		}
		#endregion
	}
}
