/*
 * Property panel for a JogFunction: two variable pickers choose the write and read tags, and two
 * spin editors hold Limit and Interval. Loading runs while _propFunction is null, so the change
 * handlers, which return early on null, do not write control updates back. Both spin ranges follow
 * the data type of the read tag, or of the write tag when the read tag is empty, and the stored
 * values are clamped into that range. Assign Project before PropFunction, because range lookup
 * uses the variable manager that the Project setter fills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using System.Resources;
using DevExpress.XtraEditors;
namespace Vallera.DalmeRio.Functions
{
	public class JogPanel : XtraUserControl, IRedrawAllContent
	{
		private DevExpress.XtraEditors.SpinEdit numericUpDown2;
		private DevExpress.XtraEditors.SpinEdit numericUpDown1;
		private VarComboBox varComboBox2;
		private VarComboBox varComboBox1;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label3;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.LabelControl label1;
		private ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		public IProject _project;
		private JogFunction _propFunction;
		private VariableManager _vm;
		private ResourceManager _rm=null;

		public JogPanel()
		{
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
		/// 此為 Managed Component Designer 支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.numericUpDown2 = new DevExpress.XtraEditors.SpinEdit();
			this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
			this.varComboBox2 = new VarComboBox();
			this.varComboBox1 = new VarComboBox();
			this.label4 = new DevExpress.XtraEditors.LabelControl();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.label2 = new DevExpress.XtraEditors.LabelControl();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
			this.SuspendLayout();
			//
			// numericUpDown2
			//
			this.numericUpDown2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown2.EditValue = new decimal(new int[] {
																	  0,
																	  0,
																	  0,
																	  0});
			this.numericUpDown2.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.numericUpDown2.Location = new System.Drawing.Point(120, 104);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Properties.Appearance.Options.UseTextOptions = true;
			this.numericUpDown2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.numericUpDown2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.numericUpDown2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.numericUpDown2.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.numericUpDown2.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.numericUpDown2.Properties.AutoHeight = false;
			this.numericUpDown2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.numericUpDown2.Properties.IsFloatValue = false;
			this.numericUpDown2.Properties.Mask.EditMask = "d";
			this.numericUpDown2.Size = new System.Drawing.Size(160, 21);
			this.numericUpDown2.TabIndex = 27;
			this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
			//
			// numericUpDown1
			//
			this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.numericUpDown1.EditValue = new decimal(new int[] {
																	  0,
																	  0,
																	  0,
																	  0});
			this.numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.numericUpDown1.Location = new System.Drawing.Point(120, 72);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Properties.Appearance.Options.UseTextOptions = true;
			this.numericUpDown1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.numericUpDown1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.numericUpDown1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.numericUpDown1.Properties.AppearanceFocused.Options.UseTextOptions = true;
			this.numericUpDown1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.numericUpDown1.Properties.AutoHeight = false;
			this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton()});
			this.numericUpDown1.Properties.IsFloatValue = false;
			this.numericUpDown1.Properties.Mask.EditMask = "d";
			this.numericUpDown1.Size = new System.Drawing.Size(160, 21);
			this.numericUpDown1.TabIndex = 26;
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			//
			// varComboBox2
			//
			this.varComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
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
			this.varComboBox2.TabIndex = 25;
			this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
			//
			// varComboBox1
			//
			this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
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
			this.varComboBox1.TabIndex = 24;
			this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
			//
			// label4
			//
			this.label4.Appearance.Options.UseTextOptions = true;
			this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 21);
			this.label4.TabIndex = 23;
			this.label4.Text = "間隔";
			//
			// label3
			//
			this.label3.Appearance.Options.UseTextOptions = true;
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 21);
			this.label3.TabIndex = 22;
			this.label3.Text = "極限";
			//
			// label2
			//
			this.label2.Appearance.Options.UseTextOptions = true;
			this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 21);
			this.label2.TabIndex = 21;
			this.label2.Text = "讀取";
			//
			// label1
			//
			this.label1.Appearance.Options.UseTextOptions = true;
			this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 21);
			this.label1.TabIndex = 20;
			this.label1.Text = "寫入";
			//
			// JogPanel
			//
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.varComboBox2);
			this.Controls.Add(this.varComboBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "JogPanel";
			this.Size = new System.Drawing.Size(280, 136);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public JogFunction PropFunction
		{
			get
			{
				return _propFunction;
			}
			set
			{
				// Assigning the same function again does nothing. Otherwise the field is cleared
				// while controls load, so their change events are ignored, and the new function is
				// stored afterwards.
				if (_propFunction == value)
					return;

				_propFunction = null;
				Intenal_UpdateData(value);
				_propFunction = value;
			}
		}

		public IProject Project
		{
			get
			{
				return _project;
			}
			set
			{
				_project = value;
				// A null project leaves the previous _vm in place.
				if (value != null)			
					_vm = (VariableManager)_project.GetManager("VariableManager");
			}
		}

		/// <summary>
		/// Reloads the controls from the current function, using the same null-guard as the
		/// PropFunction setter.
		/// </summary>
		public void UpdateData()
		{
			JogFunction backupData = _propFunction; 
			_propFunction = null;
			Intenal_UpdateData(backupData);
			_propFunction = backupData;
		}
  
		private void Intenal_UpdateData(JogFunction data)
		{
			// A null function leaves all controls unchanged.
			if (data==null) return;
			varComboBox1.Project = Project ;
			varComboBox2.Project = Project ;
			varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
			varComboBox2.ChoiceVarId = data.PropReadTag.ID;
			// RedrawAllContent runs first so that _rm is loaded before SetNUDRange formats the
			// range tooltips.
			RedrawAllContent();
			SetNumericUpDown(data);
		}

		private void SetNumericUpDown(JogFunction fun)
		{
			Guid idx=Guid.Empty;
			if (fun.PropReadTag.ID != Guid.Empty)
				idx = fun.PropReadTag.ID ;
			else 
				idx = fun.PropWriteTag.ID ;

			SetNUDRange(idx, this.numericUpDown1);
			// Clamping writes back into the function itself. For example, a Limit of 300 with a
			// Byte read tag becomes 255.
			fun.Limit = CheckValue(fun.Limit, this.numericUpDown1);
			this.numericUpDown1.Value = fun.Limit;

			SetNUDRange(idx, this.numericUpDown2);
			fun.Interval = CheckValue(fun.Interval, this.numericUpDown2);
			this.numericUpDown2.Value = fun.Interval;
		}

		/// <summary>
		/// Looks up the variable; if it is not found, the editor gets the full decimal range. In
		/// every case the tooltip shows the range through the "Range" format string, min first,
		/// then max.
		/// </summary>
		private void SetNUDRange(Guid index, SpinEdit source)
		{
			string text=null;
            Variable v = _vm.GetVariable(index);
			if (v == null)
			{
				source.Properties.MaxValue = decimal.MaxValue;
				source.Properties.MinValue = decimal.MinValue;
				text = string.Format(_rm.GetString("Range"),
					source.Properties.MinValue.ToString(), 
					source.Properties.MaxValue.ToString() );
				toolTip1.SetToolTip(source, text);
				return;
			}
			// Float, String and any type without its own case get the full decimal range.
			switch(v.Type)
			{
				case ((int)DataTypes.Bit):
					source.Properties.MaxValue = 1;
					source.Properties.MinValue = 0;
					break;
				case ((int)DataTypes.Byte):
					source.Properties.MaxValue = 255;
					source.Properties.MinValue = 0;
					break;
				// Char is signed 8-bit, Int is signed 16-bit, and Long is signed 32-bit; Byte,
				// Word and DWord are the unsigned 8-, 16- and 32-bit ranges.
				case ((int)DataTypes.Char):
					source.Properties.MaxValue = 127;
					source.Properties.MinValue = -128;
					break;
				case ((int)DataTypes.Word):
					source.Properties.MaxValue = 65535;
					source.Properties.MinValue = 0;
					break;
				case ((int)DataTypes.Int):
					source.Properties.MaxValue = 32767;
					source.Properties.MinValue = -32768;
					break;
				case ((int)DataTypes.DWord):
					source.Properties.MaxValue = 4294967295;
					source.Properties.MinValue = 0;
					break;
				case ((int)DataTypes.Long):
					source.Properties.MaxValue = 2147483647;
					source.Properties.MinValue = -2147483648;
					break;
				case ((int)DataTypes.Float):
				case ((int)DataTypes.String):
				default:
					source.Properties.MaxValue = decimal.MaxValue;
					source.Properties.MinValue = decimal.MinValue;
					break;
			}
			text = string.Format(_rm.GetString("Range"),
				source.Properties.MinValue.ToString(), 
				source.Properties.MaxValue.ToString() );
			toolTip1.SetToolTip(source, text);
		}
		
		/// <summary>
		/// Clamps a value into the editor's limits. For example, -5 with a Word range returns 0,
		/// and 70000 returns 65535.
		/// </summary>
		private decimal CheckValue(decimal CompareValue, SpinEdit source)
		{
			if (CompareValue > source.Properties.MaxValue)
				return (decimal)source.Properties.MaxValue;
			else if (CompareValue < source.Properties.MinValue)
				return (decimal)source.Properties.MinValue;
			return CompareValue;
		}

		/// <summary>
		/// Stores the chosen write tag, then recomputes the ranges, since the tag type may have
		/// changed, and marks the project unsaved.
		/// </summary>
		private void varComboBox1_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_propFunction==null) return;
			_propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId ;
			SetNumericUpDown(_propFunction);
			if (this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void varComboBox2_ChoiceChanged(object sender, System.EventArgs e)
		{
			if (_propFunction==null) return;  
			_propFunction.PropReadTag.ID = varComboBox2.ChoiceVarId ;
			SetNumericUpDown(_propFunction);
			if (this.Project != null)
				this.Project.ProjectSaved = false;
		}

		/// <summary>
		/// Copies the edited Limit into the function and marks the project unsaved; this is skipped
		/// while loading.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null) return;
			_propFunction.Limit = this.numericUpDown1.Value ;
			if (this.Project != null)
				this.Project.ProjectSaved = false;
		}

		private void numericUpDown2_ValueChanged(object sender, System.EventArgs e)
		{
			if (_propFunction == null) return;
			_propFunction.Interval = this.numericUpDown2.Value ;
			if (this.Project != null)
				this.Project.ProjectSaved = false;
		}

		/// <summary>
		/// Resources are picked by the base name plus the current UI language. The label texts then
		/// replace the designer defaults.
		/// </summary>
		public void RedrawAllContent()
		{
			string resDll = "Vallera.DalmeRio.Project.Functions.Jog.";
			string resLanguage= Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			_rm = new ResourceManager(resDll+resLanguage, this.GetType().Assembly);
			label1.Text = _rm.GetString("Write");
			label2.Text = _rm.GetString("Read");
			label3.Text = _rm.GetString("Limit");
			label4.Text = _rm.GetString("Interval");
		}
	}
}
