/*
 * Provides the property panel that edits a SetLanguageFunction's LangIndex through a combo box
 * with the entries 0 to 9. _propFunction is cleared while the combo box is filled, which keeps
 * loading apart from editing. The change handler writes LangIndex and marks the project unsaved,
 * so this stops it from acting on changes the panel makes itself.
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
	/// Summary description for SetLanguagePanel.
	/// </summary>
	public class SetLanguagePanel : DevExpress.XtraEditors.XtraUserControl,IRedrawAllContent
	{
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private DevExpress.XtraEditors.LabelControl label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Vallera.DalmeRio.Project.IProject Project;
		private SetLanguageFunction _propFunction = null;

		public SetLanguagePanel()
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
			this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox1.Location = new System.Drawing.Point(120, 8);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Properties.AutoHeight = false;
			this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBox1.Properties.Items.AddRange(new object[] {
																	  "0",
																	  "1",
																	  "2",
																	  "3",
																	  "4",
																	  "5",
																	  "6",
																	  "7",
																	  "8",
																	  "9"});
			this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBox1.Size = new System.Drawing.Size(160, 21);
			this.comboBox1.TabIndex = 6;
			this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 21);
			this.label1.TabIndex = 5;
			this.label1.Text = "語言";
			// 
			// SetLanguagePanel
			// 
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label1);
			this.Name = "SetLanguagePanel";
			this.Size = new System.Drawing.Size(280, 40);
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		public SetLanguageFunction PropFunction
		{
			get { return _propFunction; }
			set
			{
				// Assigning the same function again is skipped so the combo box isn't reloaded.
				if( _propFunction == value ) //一樣就不用換了
					return;

				_propFunction = null;
				Intenal_UpdateData( value );
				_propFunction = value;
			}
		}                             
                               
		/// <summary>
		/// Reloads the combo box from the current function without writing back. It uses the same
		/// clear, load and restore steps as the setter.
		/// </summary>
		public void UpdateData()
		{
			SetLanguageFunction tempPropFunction = _propFunction; //暫存,          
			_propFunction = null; //為了要能更新資料,必須先清空此值
			Intenal_UpdateData( tempPropFunction );
			_propFunction = tempPropFunction;//把暫存值放回去
		}
	
		private void Intenal_UpdateData( SetLanguageFunction data )
		{
                                                      
			if( data == null )
				return;
			this.comboBox1.SelectedIndex = data.LangIndex;
		}

		private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if( _propFunction == null )
				return;
			// A cleared selection is turned into the first entry so LangIndex never receives -1.
			if(this.comboBox1.SelectedIndex == -1)
				this.comboBox1.SelectedIndex = 0;

			_propFunction.LangIndex = this.comboBox1.SelectedIndex;

			if( this.Project != null )
				this.Project.ProjectSaved = false;
		}

		#region IRedrawAllContent 成員

		/// <summary>
		/// Takes the label text from the resource set named after the current UI language, so
		/// calling this again makes the caption follow a language change.
		/// </summary>
		public void RedrawAllContent()
		{
			string _uiPath = "Vallera.DalmeRio.Project.Functions.SetLanguage.";
			string _language = ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager _rm = new ResourceManager( _uiPath + _language, this.GetType().Assembly );
			label1.Text = _rm.GetString("Language");
		}

		#endregion
	}
}
