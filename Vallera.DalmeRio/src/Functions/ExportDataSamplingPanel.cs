/*
 * Edits an ExportDataSamplingFunction through a file-name box and a sampling combo box. Setting
 * PropFunction or calling UpdateData refills the combo from the project's DataSamplingManager. It
 * then copies the function's values into both controls while _propFunction is held at null, so the
 * change handlers skip that pass. After that, each user edit is written back to the function and
 * marks the project unsaved. Project must be set before a non-null function is shown, because the
 * sampling list is read from it without a null check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// ExportDataSamplingPanel 的摘要描述。
	/// </summary>
	public class ExportDataSamplingPanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit cbSampling;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.TextEdit textBox1;
		private DevExpress.XtraEditors.LabelControl label1;

		private System.ComponentModel.Container components;
		public Project.IProject Project = null;

		public ExportDataSamplingPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 資源使用後清理。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 元件設計工具產生的程式碼

		private void InitializeComponent()
		{
            this.cbSampling = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbSampling.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbSampling
            // 
            this.cbSampling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.cbSampling.Location = new System.Drawing.Point(120, 40);
            this.cbSampling.Name = "cbSampling";
            this.cbSampling.Properties.AutoHeight = false;
            this.cbSampling.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSampling.Properties.Items.AddRange(new object[] {
            "即時趨勢圖",
            "歷史趨勢圖"});
            this.cbSampling.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbSampling.Size = new System.Drawing.Size(160, 21);
            this.cbSampling.TabIndex = 11;
            this.cbSampling.SelectedValueChanged += new System.EventHandler(this.cbSampling_SelectedValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(8, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(112, 21);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Sampling";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textBox1.EditValue = "AlarmLog.csv";
            this.textBox1.Location = new System.Drawing.Point(120, 8);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.AutoHeight = false;
            this.textBox1.Size = new System.Drawing.Size(160, 21);
            this.textBox1.TabIndex = 9;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "Export file name";
            // 
            // ExportDataSamplingPanel
            // 
            this.Controls.Add(this.cbSampling);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "ExportDataSamplingPanel";
            this.Size = new System.Drawing.Size(280, 72);
            ((System.ComponentModel.ISupportInitialize)(this.cbSampling.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		ExportDataSamplingFunction _propFunction = null;
		public ExportDataSamplingFunction PropFunction{
			get{
				return _propFunction;
			}
			set{
				// Reassigning the same function returns early and does not reload the controls.
				if(_propFunction == value)
					return;
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		public void UpdateData(){
			ExportDataSamplingFunction backup = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(backup);
			_propFunction = backup;
		}

		private void Intenal_UpdateData(ExportDataSamplingFunction data){
			if(data == null)
				return;
			InitialSamplingList(data);
			textBox1.Text = data.FileName;
			// InitialSamplingList has already replaced the designer's string items, so every item
			// here is a SamplingStructure; if none matches SamplingID, this loop selects nothing.
			foreach(Project.F7000.SamplingStructure item in cbSampling.Properties.Items){
				if(item.Index == data.SamplingID){
					cbSampling.SelectedItem = item;
					break;
				}
			}
		}
		private void InitialSamplingList(ExportDataSamplingFunction data){
			Project.F7000.DataSamplingManager manager = (Project.F7000.DataSamplingManager)this.Project.GetManager("DataSamplingManager");
			Project.F7000.SamplingStructure[]  infos = manager.GetSampling();
			cbSampling.Properties.Items.Clear();
			cbSampling.Properties.Items.AddRange(infos);
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;
			_propFunction.FileName = textBox1.Text;
			if(this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void cbSampling_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(_propFunction == null)
				return;
			// No selection is stored as Guid.Empty.
			if(cbSampling.SelectedItem == null){
				_propFunction.SamplingID = Guid.Empty;
			}
			else{
				_propFunction.SamplingID = ((Project.F7000.SamplingStructure)cbSampling.SelectedItem).Index;
			}
			if(this.Project != null)
				this.Project.ProjectSaved = false;
		}

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			string resBase = "Vallera.DalmeRio.Project.Functions.ExportDataSampling.";
			// The resource name ends in the current UI language, so calling this again after a
			// language change reloads the label in the new language; only label1 is translated.
			resBase = resBase + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager resMgr = new System.Resources.ResourceManager(resBase,this.GetType().Assembly);
			label1.Text = resMgr.GetString("FileName");
		}

		#endregion
	}
}
