/*
 * Edits a complex state function: its write and read tags, its type (bit index or value), its
 * state count, state order and cycling. Data flows into the controls through the PropFunction
 * setter or UpdateData, and back out through the change handlers. Each handler copies one control
 * into the function and marks the project unsaved. While the controls are being loaded, the
 * backing field is null, so the events that loading raises are ignored by the handlers.
 * RedrawAllContent relabels the controls from resources for the current UI language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio.Functions
{
	public class ComplexStatePanel : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		private DevExpress.XtraEditors.CheckEdit checkBox1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox2;
		private DevExpress.XtraEditors.SpinEdit numericUpDown1;
		private DevExpress.XtraEditors.ComboBoxEdit comboBox1;
		private VarComboBox varComboBox2;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.LabelControl label2;
		private VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set this before PropFunction. Loading hands it to both variable combo boxes, and the
		/// handlers use it to mark the project unsaved.
		/// </summary>
		public Vallera.DalmeRio.Project.IProject Project;
		
		public ComplexStatePanel()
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
			this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
			this.comboBox2 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
			this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
			this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
			this.label5 = new DevExpress.XtraEditors.LabelControl();
			this.label4 = new DevExpress.XtraEditors.LabelControl();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(120, 168);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Properties.Caption = "狀態循環";
			this.checkBox1.Size = new System.Drawing.Size(160, 19);
			this.checkBox1.TabIndex = 41;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// comboBox2
			// 
			this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox2.Location = new System.Drawing.Point(120, 136);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Properties.AutoHeight = false;
			this.comboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBox2.Properties.Items.AddRange(new object[] {
																	  "前狀態",
																	  "次狀態"});
			this.comboBox2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBox2.Size = new System.Drawing.Size(160, 21);
			this.comboBox2.TabIndex = 40;
			this.comboBox2.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedValueChanged);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown1.EditValue = new decimal(new int[] {
																	  2,
																	  0,
																	  0,
																	  0});
			this.numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.numericUpDown1.Location = new System.Drawing.Point(120, 104);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Properties.Appearance.Options.UseTextOptions = true;
			this.numericUpDown1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.numericUpDown1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.numericUpDown1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.numericUpDown1.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.numericUpDown1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.numericUpDown1.Properties.AutoHeight = false;
			this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.numericUpDown1.Properties.Mask.EditMask = "d";
			this.numericUpDown1.Properties.MaxValue = new decimal(new int[] {
																				2147483647,
																				0,
																				0,
																				0});
			this.numericUpDown1.Properties.MinValue = new decimal(new int[] {
																				2,
																				0,
																				0,
																				0});
			this.numericUpDown1.Size = new System.Drawing.Size(160, 21);
			this.numericUpDown1.TabIndex = 39;
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox1.Location = new System.Drawing.Point(120, 72);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Properties.AutoHeight = false;
			this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBox1.Properties.Items.AddRange(new object[] {
																	  "Bit Index",
																	  "Value"});
			this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBox1.Size = new System.Drawing.Size(160, 21);
			this.comboBox1.TabIndex = 38;
			this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
			// 
			// varComboBox2
			// 
			this.varComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.varComboBox2.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.varComboBox2.fArray = false;
			this.varComboBox2.fBool = false;
			this.varComboBox2.fByte = true;
			this.varComboBox2.fChar = true;
			this.varComboBox2.fDWord = true;
			this.varComboBox2.fFloat = false;
			this.varComboBox2.fInt = true;
			this.varComboBox2.fLong = true;
			this.varComboBox2.fString = false;
			this.varComboBox2.fWord = true;
			this.varComboBox2.Location = new System.Drawing.Point(120, 40);
			this.varComboBox2.Name = "varComboBox2";
			this.varComboBox2.Project = null;
			this.varComboBox2.Size = new System.Drawing.Size(160, 21);
			this.varComboBox2.TabIndex = 37;
			this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
			// 
			// label5
			// 
			this.label5.Appearance.Options.UseTextOptions = true;
			this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label5.Location = new System.Drawing.Point(8, 136);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 21);
			this.label5.TabIndex = 36;
			this.label5.Text = "狀態順序";
			// 
			// label4
			// 
			this.label4.Appearance.Options.UseTextOptions = true;
			this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 21);
			this.label4.TabIndex = 35;
			this.label4.Text = "狀態數";
			// 
			// label3
			// 
			this.label3.Appearance.Options.UseTextOptions = true;
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 21);
			this.label3.TabIndex = 34;
			this.label3.Text = "格式";
			// 
			// label2
			// 
			this.label2.Appearance.Options.UseTextOptions = true;
			this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 21);
			this.label2.TabIndex = 33;
			this.label2.Text = "讀取";
			// 
			// varComboBox1
			// 
			this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.varComboBox1.ChoiceVarId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.varComboBox1.fArray = false;
			this.varComboBox1.fBool = false;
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
			this.varComboBox1.TabIndex = 32;
			this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
			// 
			// label1
			// 
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 21);
			this.label1.TabIndex = 31;
			this.label1.Text = "寫入";
			// 
			// ComplexStatePanel
			// 
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.varComboBox2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.varComboBox1);
			this.Controls.Add(this.label1);
			this.Name = "ComplexStatePanel";
			this.Size = new System.Drawing.Size(280, 192);
			((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Stays null while the controls are loaded, which is what silences the change handlers.
		/// </summary>
		private ComplexStateFunction _propFunction;

		[Browsable(false)]
		public ComplexStateFunction PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				// Assigning the same instance again does not reload the controls. Use UpdateData
				// for that.
				if(_propFunction == value)
					return;
				// Cleared first so that control events raised during loading do not write back
				// into either the old function or the new one.
				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		/// <summary>
		/// Reloads the current function into the controls with the handlers silenced in the same
		/// way as the setter.
		/// </summary>
		public void UpdateData()
		{
			ComplexStateFunction temp = _propFunction;
			_propFunction = null;
			Intenal_UpdateData(temp);
			_propFunction = temp;
		}

		private void Intenal_UpdateData(ComplexStateFunction data)
		{
			// A null function leaves the controls showing their previous values.
			if(data == null) return;
			
			varComboBox1.Project = Project;
			varComboBox1.ChoiceVarId = data.PropWriteTag.ID;

			varComboBox2.Project = Project;
			varComboBox2.ChoiceVarId = data.PropReadTag.ID;
			
			switch(data.PropType)
			{
				// The bit index type caps the state count at 32, and a stored count above it is
				// cut down in the data itself. For example, 40 becomes 32. The project is not
				// marked unsaved.
				case ComplexType.LSB:
					comboBox1.SelectedIndex = 0;
					numericUpDown1.Properties.MaxValue = 32;
					if ( data.PropComplexState.StateCount > 32 )
						data.PropComplexState.StateCount = 32;
					break;
				case ComplexType.Value:
					comboBox1.SelectedIndex = 1;
					numericUpDown1.Properties.MaxValue = 2147483647;
					break;		
				default:
					// An unknown type clears the selection and keeps the previous maximum.
					comboBox1.SelectedIndex = -1;
					break;
			}		
			// Set after the maximum is adjusted, so an already-capped count fits the range.
			numericUpDown1.Value = data.PropComplexState.StateCount;
			checkBox1.Checked = data.PropComplexState.UseCyclle;
			
			// Any order other than Before is shown as the second item.
			if(data.PropComplexState.StateOrder == State.Before)
				comboBox2.SelectedIndex = 0;
			else
				comboBox2.SelectedIndex = 1;
		}

		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(PropFunction == null) return;
			PropFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;
			if(Project != null)
				Project.ProjectSaved = false;
		}

		private void varComboBox2_ChoiceChanged(object sender, System.EventArgs e)
		{
			if(PropFunction == null) return;
			PropFunction.PropReadTag.ID = varComboBox2.ChoiceVarId;
			if(Project != null)
				Project.ProjectSaved = false;
		}

		/// <summary>
		/// Switching to bit index clamps the count to 32 in both the function and the editor.
		/// Switching to value raises the maximum back to int.MaxValue. Any other index leaves the
		/// type alone but still marks the project unsaved.
		/// </summary>
		private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(PropFunction == null) return;
			switch(comboBox1.SelectedIndex)
			{
				case 0:
					PropFunction.PropType = ComplexType.LSB;
					numericUpDown1.Properties.MaxValue = 32;
					if ( PropFunction.PropComplexState.StateCount > 32 )
					{
						PropFunction.PropComplexState.StateCount = 32;
						numericUpDown1.Value = 32;
					}
					break;
				case 1:
					PropFunction.PropType = ComplexType.Value;
					numericUpDown1.Properties.MaxValue = 2147483647;
					break;				
			}
			if(Project != null)
				Project.ProjectSaved = false;
		}

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			if(PropFunction == null) return;
			
			// The editor's maximum never exceeds int.MaxValue, so the conversion fits.
			PropFunction.PropComplexState.StateCount = Convert.ToInt32(numericUpDown1.Value);
			if(Project != null)
				Project.ProjectSaved = false;
		}

		private void comboBox2_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(PropFunction == null) return;
			// Index 0 maps to Before. Any other index, including -1, maps to Next.
			if(comboBox2.SelectedIndex == 0)
				PropFunction.PropComplexState.StateOrder = State.Before;
			else
				PropFunction.PropComplexState.StateOrder = State.Next;

			if(Project != null)
				Project.ProjectSaved = false;
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(PropFunction == null) return;
			PropFunction.PropComplexState.UseCyclle = checkBox1.Checked;
			if(Project != null)
				Project.ProjectSaved = false;
		}

		public void RedrawAllContent()
		{
			string RESOURCE_FILE_NAME = "Vallera.DalmeRio.Project.Functions.ComplexState.";
			ResourceManager resourceManager = new ResourceManager(RESOURCE_FILE_NAME + Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage, this.GetType().Assembly);
			this.label1.Text =resourceManager.GetString("Write");
			this.label2.Text =resourceManager.GetString("Read");
			this.label3.Text =resourceManager.GetString("Type");
			this.label4.Text =resourceManager.GetString("StateCount");
			this.label5.Text =resourceManager.GetString("Direction");
			checkBox1.Text = resourceManager.GetString("Cycle");

			// The index is saved before the item strings are replaced, and written back afterwards
			// to keep the shown order.
			int oldIndex = comboBox2.SelectedIndex;
			comboBox2.Properties.Items[0] = resourceManager.GetString("Before");
			comboBox2.Properties.Items[1] = resourceManager.GetString("Next");
			comboBox2.SelectedIndex = oldIndex;
		}
	}
}
