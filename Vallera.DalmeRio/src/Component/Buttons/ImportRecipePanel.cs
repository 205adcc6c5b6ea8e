/*
 * Provides a property panel for a FunImportRecipe function that edits its FileName in a single
 * text box. Setting PropFunction or calling UpdateData copies FileName into the box while
 * _propFunction is null. The TextChanged event raised by that copy therefore returns early,
 * instead of writing the value back and marking the project unsaved. Edits typed by the user go
 * straight into the function and set Project.ProjectSaved to false when a project is attached.
 * RedrawAllContent reloads the label text from a resource set chosen by the workbench UI language.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class ImportRecipePanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private System.ComponentModel.Container components = null;
		private Vallera.DalmeRio.Service.IPropertyService _ps = null;
		private FunImportRecipe _propFunction=null;
		private DevExpress.XtraEditors.LabelControl label1;
		private DevExpress.XtraEditors.TextEdit textBox1;
		public Vallera.DalmeRio.Project.IProject Project;
		/// <summary>
		/// Assigning the same instance again does nothing. A null value clears the field but leaves
		/// the text box showing the previous file name.
		/// </summary>
		public FunImportRecipe PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				if(this._propFunction == value)
					return;
				// The field stays null while the text box is filled, so textBox1_TextChanged does
				// not treat the programmatic change as a user edit.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}
		public ImportRecipePanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code
        private void InitializeComponent()
		{
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.textBox1 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 4);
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
            this.textBox1.Location = new System.Drawing.Point(112, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.AutoHeight = false;
            this.textBox1.Size = new System.Drawing.Size(160, 24);
            this.textBox1.TabIndex = 5;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // ImportRecipePanel
            // 
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "ImportRecipePanel";
            this.Size = new System.Drawing.Size(280, 64);
            ((System.ComponentModel.ISupportInitialize)(this.textBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region override RedrawAllContent function
		public void RedrawAllContent()
		{
			_ps = (Vallera.DalmeRio.Service.IPropertyService)Vallera.DalmeRio.Service.ServiceManager.GetService("PropertyService");
			string language = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			// The UI language becomes the last part of the resource base name, and the
			// "13_FileName" string is looked up in the assembly that defines ChangeScreenPanel.
			string resourceName = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + language;
			System.Reflection.Assembly m_assembly = typeof(ChangeScreenPanel).Assembly;
			System.Resources.ResourceManager resourceManager =	new System.Resources.ResourceManager(resourceName, m_assembly);

			this.label1.Text  = resourceManager.GetString("13_FileName");
			return;
		}

		#endregion override RedrawAllContent function

		private void Intenal_UpdateData(FunImportRecipe  data)
		{
			if(data == null)
				return;
			this.textBox1.Text = data.FileName;
			return;
		}
		/// <summary>
		/// Refreshes the text box from the current function using the same null-guard pattern as
		/// the PropFunction setter.
		/// </summary>
		public void UpdateData()
		{
			FunImportRecipe data = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(data);
			_propFunction = data;
		}
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			if(this._propFunction == null )
				return;
			this._propFunction.FileName = this.textBox1.Text;
			// Project is a public field set by the owner. If it has not been set, edits still
			// reach the function but the project is not flagged as changed.
			if(this.Project !=null )
			{
				this.Project.ProjectSaved = false;
			}
			return;
		}
	}
}
