/*
 * Provides the property panel that picks, through a VarComboBox, the variable a SetOffFunction
 * writes to. On load the panel shows the function's PropWriteTag.ID. When the user picks another
 * variable, the panel replaces that ID and marks the project unsaved. _propFunction is null during
 * loading so the load doesn't count as an edit.
 */
using System;
using DevExpress.XtraEditors;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Summary description for SetOffPanel.
	/// </summary>
	public class SetOffPanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		private VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Vallera.DalmeRio.Project.IProject Project;
		private SetOffFunction _propFunction = null;

		public SetOffPanel()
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.varComboBox1 = new VarComboBox();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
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
			this.varComboBox1.Location = new System.Drawing.Point(120, 8);
			this.varComboBox1.Name = "varComboBox1";
			this.varComboBox1.Project = null;
			this.varComboBox1.Size = new System.Drawing.Size(160, 21);
			this.varComboBox1.TabIndex = 7;
			this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 21);
			this.label1.TabIndex = 6;
			this.label1.Text = "寫入";
			// 
			// SetOffPanel
			// 
			this.Controls.Add(this.varComboBox1);
			this.Controls.Add(this.label1);
			this.Name = "SetOffPanel";
			this.Size = new System.Drawing.Size(280, 40);
			this.ResumeLayout(false);

		}
		#endregion


		public SetOffFunction PropFunction
		{
			get { return _propFunction; }
			set
			{
				// Assigning the same function again is ignored. Otherwise the combo box is loaded
				// while _propFunction is null, so a ChoiceChanged raised during the load neither
				// writes the ID back nor marks the project unsaved.
				if( _propFunction == value ) //一樣就不用換了
					return;

				_propFunction = null;
				Intenal_UpdateData( value );
				_propFunction = value;
			}
		}                             
                               
		public void UpdateData()
		{
			SetOffFunction tempPropFunction = _propFunction; //暫存,          
			_propFunction = null; //為了要能更新資料,必須先清空此值
			Intenal_UpdateData( tempPropFunction );
			_propFunction = tempPropFunction;//把暫存值放回去
		}
	
		private void Intenal_UpdateData( SetOffFunction data )
		{
                                                      
			if( data == null )
				return;

			//auto data refresh
			varComboBox1.Project = this.Project;
			varComboBox1.ChoiceVarId = data.PropWriteTag.ID;

		}

		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if( _propFunction == null )
				return;
			// Stores the picked ID straight into the function's write tag, then marks the project
			// unsaved when a project is attached.
			_propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;
			if( this.Project != null )
				this.Project.ProjectSaved = false;
		}

		#region IRedrawAllContent 成員

		public void RedrawAllContent()
		{
			string _uiPath = "Vallera.DalmeRio.Project.Functions.SetOff.";
			string _language = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager _rm = new ResourceManager( _uiPath + _language, this.GetType().Assembly );
			label1.Text = _rm.GetString("Write");
		}

		#endregion
	}
}
