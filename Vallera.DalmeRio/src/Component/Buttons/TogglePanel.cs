/*
 * Property panel for a toggle function: two variable pickers select its write tag and read tag.
 * Loading a function copies both tag IDs into the pickers while _propFunction is null, so the
 * ChoiceChanged handlers skip writing back. Afterwards, a user choice is copied into the
 * function's tag and marks the project unsaved. Project should be set before PropFunction or
 * UpdateData, because loading copies it into the pickers.
 */
using System;
using System.Drawing;
using System.Text;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Resources;

namespace Vallera.DalmeRio.Component.Buttons
{
    public class TogglePanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{		
		IPropertyService _ps;
		
		FunToggle _propFunction = null;
        private System.ComponentModel.Container components;
        private LabelControl label1;
        private LabelControl label2;
        private VarComboBox varComboBox1;
        public IProject Project;
        private VarComboBox varComboBox2;
		
		/// <summary>
		/// Setting the same instance does nothing; setting null stores null and leaves the pickers
		/// showing their last values.
		/// </summary>
		public FunToggle PropFunction
		{
			get{return _propFunction;}
			set
			{
				if(_propFunction==value)
					return;
				
				// Nulling first makes the handlers fired by the ChoiceVarId assignments return
				// early; the new value is stored only after loading.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;			
			}
		}
		
		public TogglePanel()
        {
            InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "寫入";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(0, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "讀取";
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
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
            this.varComboBox1.Location = new System.Drawing.Point(112, 0);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(160, 24);
            this.varComboBox1.TabIndex = 8;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // varComboBox2
            // 
            this.varComboBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.varComboBox2.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.varComboBox2.fArray = false;
            this.varComboBox2.fBool = true;
            this.varComboBox2.fByte = true;
            this.varComboBox2.fChar = true;
            this.varComboBox2.fDWord = true;
            this.varComboBox2.fFloat = false;
            this.varComboBox2.fInt = true;
            this.varComboBox2.fLong = true;
            this.varComboBox2.fString = false;
            this.varComboBox2.fWord = true;
            this.varComboBox2.Location = new System.Drawing.Point(112, 32);
            this.varComboBox2.Name = "varComboBox2";
            this.varComboBox2.Project = null;
            this.varComboBox2.Size = new System.Drawing.Size(160, 24);
            this.varComboBox2.TabIndex = 9;
            this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
            // 
            // TogglePanel
            // 
            this.Controls.Add(this.varComboBox2);
            this.Controls.Add(this.varComboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "TogglePanel";
            this.Size = new System.Drawing.Size(280, 64);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		
        
		
		/// <summary>
		/// With null data, the pickers are left unchanged.
		/// </summary>
		void Intenal_UpdateData(FunToggle data)
		{
			if(data==null)
				return;
			varComboBox1.Project = this.Project;
			varComboBox1.ChoiceVarId = data.PropWriteTag.ID;

            varComboBox2.Project = this.Project;
            varComboBox2.ChoiceVarId = data.PropReadTag.ID;
               

		}
		
		/// <summary>
		/// Reloads the current function into the pickers, using the same null-then-restore guard as
		/// the setter.
		/// </summary>
		public void UpdateData()
		{
			FunToggle function = this._propFunction;
			_propFunction = null;
			Intenal_UpdateData(function);
			_propFunction = function;
		}	
		
		/// <summary>
		/// Label texts come from a resource set chosen by UI language, keys "4_Write" and "4_Read".
		/// </summary>
		public void RedrawAllContent()
		{
			_ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			
			String strLang = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(strLang, typeof(SetLanguagePanel).Assembly);			
						
			label1.Text = rm.GetString("4_Write");
            label2.Text = rm.GetString("4_Read"); 

		}
		
		/// <summary>
		/// Copies the picked write variable into the function; ignored while loading or when no
		/// function is set.
		/// </summary>
		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(_propFunction==null)
				return;
			
			_propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;
			
			// Any real change marks the project unsaved when a project is attached.
			if(Project!=null)
				Project.ProjectSaved = false;
		}

        /// <summary>
        /// Same as the write picker, but updates the read tag.
        /// </summary>
        private void varComboBox2_ChoiceChanged(object sender, System.EventArgs e)
        {
            if (_propFunction == null)
                return;

            _propFunction.PropReadTag.ID = varComboBox2.ChoiceVarId;

            if (Project != null)
                Project.ProjectSaved = false;
        }
            		
	}
}
