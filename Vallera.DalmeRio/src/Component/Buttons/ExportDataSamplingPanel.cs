/*
 * Property panel that edits an export-data-sampling function's file name and sampling choice.
 * Assigning PropFunction or calling UpdateData fills the controls while the function reference is
 * temporarily null. The change handlers write edits back to the function, and mark the project
 * unsaved, only when a function is attached. Project must be set before a function is assigned,
 * because the sampling list is read from its DataSamplingManager.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class ExportDataSamplingPanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
		{		
		#region windows forms Field
		private System.ComponentModel.Container components;
		#endregion

		#region Self Field
		private IPropertyService _ps;
		private FunExportDataSampling  _propFunction;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.TextEdit textBox1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.ComboBoxEdit cbSampling;
		#endregion
		
		#region Public Field
		public IProject Project;
		#endregion

		#region Public Property
		public FunExportDataSampling PropFunction
		{
			set
			{
				// Clearing the field during the refresh makes the change handlers return early.
				// Filling the controls therefore neither writes back into the new function nor
				// marks the project unsaved. Assigning null leaves the controls showing the
				// previous values.
				if (_propFunction == value)		return;
				_propFunction = null;
				Intenal_UpdateData (value);
				_propFunction = value;
			}	
			get
			{
				return _propFunction;
			}
		}
		#endregion

		#region Constructor

		public ExportDataSamplingPanel()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Dispose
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
		#endregion

		#region Internal Method
		private void InitializeComponent()
		{
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.textBox1 = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.cbSampling = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSampling.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(0, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 14);
			this.label1.TabIndex = 4;
			this.label1.Text = "Export file name";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.EditValue = "AlarmLog.csv";
			this.textBox1.Location = new System.Drawing.Point(112, 3);
			this.textBox1.Name = "textBox1";
			this.textBox1.Properties.AutoHeight = false;
			this.textBox1.Size = new System.Drawing.Size(160, 24);
			this.textBox1.TabIndex = 5;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Location = new System.Drawing.Point(0, 39);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(48, 14);
			this.labelControl1.TabIndex = 6;
			this.labelControl1.Text = "Sampling";
			// 
			// cbSampling
			// 
			this.cbSampling.Location = new System.Drawing.Point(112, 35);
			this.cbSampling.Name = "cbSampling";
			this.cbSampling.Properties.AutoHeight = false;
			this.cbSampling.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																																				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbSampling.Properties.Items.AddRange(new object[] {
																															 "即時趨勢圖",
																															 "歷史趨勢圖"});
			this.cbSampling.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbSampling.Properties.SelectedValueChanged += new System.EventHandler(this.cbSampling_SelectedValueChanged);
			this.cbSampling.Size = new System.Drawing.Size(160, 24);
			this.cbSampling.TabIndex = 7;
			// 
			// ExportDataSamplingPanel
			// 
			this.Controls.Add(this.cbSampling);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Name = "ExportDataSamplingPanel";
			this.Size = new System.Drawing.Size(280, 64);
			((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSampling.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Private Method
			
		private void Intenal_UpdateData(FunExportDataSampling data)
		{
			if (data == null)	return;
			
			// The list must be rebuilt before the match loop, because rebuilding clears the
			// designer's placeholder strings, which would fail the SamplingStructure cast in the
			// loop.
			this.InitialSamplingList(data);
			this.textBox1.Text = data.FileName;

			// If no item matches SamplingID, the selection is left empty.
			this.cbSampling.SelectedItem = null;
			foreach (SamplingStructure sampling in this.cbSampling.Properties.Items)
			{
				if (sampling.Index == data.SamplingID)
				{
					this.cbSampling.SelectedItem = sampling;
					break;
				}
			}
		}
		#endregion

		#region IRedrawAllContent 成員

		public void UpdateData()
		{
			// Uses the same guard as the PropFunction setter: it re-reads the current function
			// into the controls without the handlers writing back.
			FunExportDataSampling function = this._propFunction;
			this._propFunction = null;
			this.Intenal_UpdateData (function);
			this._propFunction = function;
		}
		public void RedrawAllContent()
		{
			this._ps = (IPropertyService) ServiceManager.GetService("PropertyService");

			// Only label1's text is localized. The table name ends in the current UI language, and
			// the table is loaded from the assembly that contains ChangeScreenPanel.
			string fileName = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + ServiceManager.WorkbenchService.UiLanguage;

			ResourceManager _intenalRm = new ResourceManager(fileName, typeof(ChangeScreenPanel).Assembly);
			this.label1.Text = _intenalRm.GetString("13_FileName");
		}
		#endregion

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (this._propFunction == null)		return;
			this._propFunction.FileName = this.textBox1.Text;

			if (this.Project != null)
			{
				this.Project.ProjectSaved = false;
			}

		}

		private void InitialSamplingList(FunExportDataSampling data)
		{
			DataSamplingManager mgr = (DataSamplingManager) this.Project.GetManager("DataSamplingManager");
			SamplingStructure[] samplings = mgr.GetSampling();

			this.cbSampling.Properties.Items.Clear();
			this.cbSampling.Properties.Items.AddRange(samplings);
		}

		private void cbSampling_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if (this._propFunction == null)		return;
			// An empty selection is stored as Guid.Empty. Otherwise, the selected structure's
			// Index becomes the function's SamplingID.
			if (this.cbSampling.SelectedItem == null)
			{
				this._propFunction.SamplingID = Guid.Empty;
			}
			else
			{
				this._propFunction.SamplingID = ((SamplingStructure) this.cbSampling.SelectedItem).Index;
			}

			if (this.Project != null)
			{
				this.Project.ProjectSaved = false;
			}
		}
	}
}
