/*
 * Defines a property panel that binds a variable combo box to a FunSetOff's PropWriteTag.ID. The
 * designer settings exclude float, string and array variables from the choices. Loading a function
 * passes Project and the current tag ID to the combo box with _propFunction cleared, so the
 * ChoiceChanged handler ignores that change. A choice made by the user writes the new ID and marks
 * the project unsaved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors.Repository;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class SetOffPanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
        IPropertyService _ps;
		private System.ComponentModel.Container components = null;
		
		private FunSetOff _propFunction;
		private DevExpress.XtraEditors.LabelControl label1;
        private VarComboBox varComboBox1;

		/// <summary>
		/// Set this before PropFunction or UpdateData, because Intenal_UpdateData passes it to the
		/// combo box to list variables.
		/// </summary>
		public Vallera.DalmeRio.Project.IProject Project;

		public FunSetOff PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
                if (_propFunction == value)
                    return;
				// Clearing _propFunction first keeps varComboBox1_ChoiceChanged from writing the
				// displayed ID back while the combo box is being filled.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}
		public SetOffPanel()
		{
			// This call is required by the Windows.Forms Designer
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "寫入";
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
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
            this.varComboBox1.TabIndex = 5;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // SetOffPanel
            // 
            this.Controls.Add(this.varComboBox1);
            this.Controls.Add(this.label1);
            this.Name = "SetOffPanel";
            this.Size = new System.Drawing.Size(280, 40);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		#region Private Function
		private void Intenal_UpdateData(FunSetOff data)
		{
			if(data == null)
				return;

            varComboBox1.Project = this.Project;
            varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
		}
		#endregion

		#region Public Function
		public void UpdateData()
		{
			FunSetOff old = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(old);
			_propFunction = old;
		}
		#endregion


        #region IRedrawAllContent 成員
        public void RedrawAllContent()
        {
            _ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            string m_sResource = "Vallera.DalmeRio.Component.SF_FunctionButton.Function." + ServiceManager.WorkbenchService.UiLanguage;
            // The resource base name ends with the UI language code and is loaded from the
            // assembly that holds SetLanguagePanel.
            ResourceManager resources = new ResourceManager(m_sResource, typeof(SetLanguagePanel).Assembly);
            label1.Text = resources.GetString("2_Write");
        }
        #endregion

        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
                return;

            _propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;

            if (Project != null)
                Project.ProjectSaved = false;
        }


	}
}
