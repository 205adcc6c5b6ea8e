/*
 * Property panel for a FunSetOn function, made of a label and a variable combo box that is bound
 * to the function's PropWriteTag. Both setting PropFunction and calling UpdateData clear
 * _propFunction while the combo box is loaded, so any ChoiceChanged event raised during loading
 * returns early instead of writing back. After loading, each choice the user makes writes the
 * variable ID into the tag and marks the project as unsaved. The combo box offers integer, byte,
 * char, word, dword and bool variables, and excludes float, string and array variables.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class SetOnPanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{

		//Property Service
		private IPropertyService _ps = null;

		/// <summary> 
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private FunSetOn _propFunction;
		private DevExpress.XtraEditors.LabelControl label1;
		public Vallera.DalmeRio.Project.IProject Project;
		private Vallera.DalmeRio.VarComboBox varComboBox1;
		public FunSetOn PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				// Assigning the same instance again skips the reload.
				if(_propFunction == value)
				{
					return;
				}

				// Cleared first so that the combo box changes made during the load are not written
				// back to the new function.
				_propFunction = null;
				Intenal_UpdateData(value);				
				_propFunction = value;
			}
		}

		public SetOnPanel()
		{
			// 此為 Windows Form 設計工具所需的呼叫。
			InitializeComponent();
		}

		/// <summary> 
		/// 清除任何使用中的資源。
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
		/// 此為 Designer 支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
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
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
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
			// SetOnPanel
			// 
			this.Controls.Add(this.varComboBox1);
			this.Controls.Add(this.label1);
			this.Name = "SetOnPanel";
			this.Size = new System.Drawing.Size(280, 32);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// A null function leaves the combo box as it is. The combo box receives the project before
		/// it receives the chosen variable ID.
		/// </summary>
		private void Intenal_UpdateData(FunSetOn data)
		{
			if(data == null)
			{
				return;
			}
			this.varComboBox1.Project = this.Project;
			this.varComboBox1.ChoiceVarId = data.PropWriteTag.ID;		
		}

		public void UpdateData()
		{
			// Keeps the current function in a local, clears the field during the reload and then
			// restores it, for the same reason as the PropFunction setter.
			FunSetOn cashData = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(cashData);				
			_propFunction = cashData;
		}

		public void RedrawAllContent()
		{
			//目前使用的語系
			_ps = (Vallera.DalmeRio.Service.IPropertyService)ServiceManager.GetService("PropertyService");
			// Resources are looked up in the assembly that contains SetLanguagePanel, under a name
			// built from the current UI language.
			string	CurrentLang	="Vallera.DalmeRio.Component.SF_FunctionButton.Function."+ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager RM = new ResourceManager(CurrentLang,typeof(SetLanguagePanel).Assembly); 
			 
			this.label1.Text		 =RM.GetString("1_Write");
		}
		

		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			// A null function means a load is in progress or no function is attached, so the
			// choice is ignored.
			if(_propFunction == null)
			{
				return;
			}
			this._propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;
			// save modify
			if(Project != null)
			{
				// Marks the project as modified so that the change is offered for saving.
				Project.ProjectSaved = false;
			}
		}

	}
}
