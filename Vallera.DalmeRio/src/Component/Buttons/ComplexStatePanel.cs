/*
 * Edits a FunComplexState through a property panel with write and read variable pickers, a format
 * choice, a state count, a state order and a cycle check box. Assigning PropFunction or calling
 * UpdateData copies the function's values into the controls while _propFunction is null. Every
 * change handler returns early while that field is null, so loading never writes back or marks the
 * project unsaved. Once loaded, each handler writes its control's value into the function and sets
 * Project.ProjectSaved to false. RedrawAllContent replaces the captions with localized strings.
 * Project should be assigned before the function, because loading hands it to the variable
 * pickers.
 */
namespace Vallera.DalmeRio.Component.Buttons
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using Vallera.DalmeRio;
	using Vallera.DalmeRio.Service;
	using Vallera.DalmeRio.Project;
	using Vallera.DalmeRio.UI;
	using Vallera.DalmeRio.Property;
	using Vallera.DalmeRio.Design;
    using System.Resources;
    using DevExpress.XtraEditors;
    using DevExpress.Utils;

	/// <summary>
	/// Property panel of the complex state function.
	/// </summary>
	public class ComplexStatePanel : XtraUserControl, IRedrawAllContent
	{
		#region 變數宣告
		Vallera.DalmeRio.Service.IPropertyService _ps;
		#endregion

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Held null while controls are being filled, which is the flag the change handlers test to
		/// ignore programmatic updates.
		/// </summary>
		FunComplexState _propFunction=null;
        private LabelControl label1;
        private VarComboBox varComboBox1;
        private LabelControl label2;
        private LabelControl label3;
        private LabelControl label4;
        private LabelControl label5;
        private VarComboBox varComboBox2;
        private ComboBoxEdit comboBox1;
        private SpinEdit numericUpDown1;
        private ComboBoxEdit comboBox2;
        private CheckEdit checkBox1;
		/// <summary>
		/// May be null; handlers then update the function without flagging the project as unsaved.
		/// </summary>
		public Vallera.DalmeRio.Project.IProject Project;
		#region 外部呼叫屬性
		public FunComplexState PropFunction
		{
			set
			{
				// Assigning the same instance again does not refresh the controls; UpdateData
				// exists for that case.
				if (this._propFunction == value)
					return;
				this._propFunction=null;
				Intenal_UpdateData(value);
				this._propFunction=value;
			}

			get
			{
				return _propFunction;
			}
		}
		#endregion


		/// <summary>
		/// 建構子
		/// </summary>
		public ComplexStatePanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.comboBox2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkBox1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 20;
            this.label1.Text = "寫入";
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
            this.varComboBox1.Location = new System.Drawing.Point(112, 0);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(160, 24);
            this.varComboBox1.TabIndex = 21;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(4, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 22;
            this.label2.Text = "讀取";
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(4, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 14);
            this.label3.TabIndex = 23;
            this.label3.Text = "格式";
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(4, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 14);
            this.label4.TabIndex = 24;
            this.label4.Text = "狀態數";
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label5.Location = new System.Drawing.Point(4, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 14);
            this.label5.TabIndex = 25;
            this.label5.Text = "狀態順序";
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
            this.varComboBox2.Location = new System.Drawing.Point(112, 32);
            this.varComboBox2.Name = "varComboBox2";
            this.varComboBox2.Project = null;
            this.varComboBox2.Size = new System.Drawing.Size(160, 24);
            this.varComboBox2.TabIndex = 26;
            this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.Location = new System.Drawing.Point(112, 64);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.AutoHeight = false;
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "Bit Index",
            "Value"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(160, 24);
            this.comboBox1.TabIndex = 27;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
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
            this.numericUpDown1.Location = new System.Drawing.Point(112, 96);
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
            this.numericUpDown1.Size = new System.Drawing.Size(160, 24);
            this.numericUpDown1.TabIndex = 28;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.Location = new System.Drawing.Point(112, 128);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Properties.AutoHeight = false;
            this.comboBox2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox2.Properties.Items.AddRange(new object[] {
            "前狀態",
            "次狀態"});
            this.comboBox2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBox2.Size = new System.Drawing.Size(160, 24);
            this.comboBox2.TabIndex = 29;
            this.comboBox2.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectionChangeCommitted);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(109, 160);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Properties.Caption = "狀態循環";
            this.checkBox1.Size = new System.Drawing.Size(160, 19);
            this.checkBox1.TabIndex = 30;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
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
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region 顯示處理

		/// <summary>
		/// A null function leaves every control as it was.
		/// </summary>
		private void Intenal_UpdateData(FunComplexState data)
		{
			if (data == null)
				return;

			this.varComboBox1.Project = this.Project;
			this.varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
			this.varComboBox2.Project = this.Project;
			this.varComboBox2.ChoiceVarId = data.PropReadTag.ID;

			switch (data.PropType)
			{
				case MultistageType.LSB :
					this.comboBox1.SelectedIndex = 0;
					// Bit Index caps the spinner at 32 and clamps the stored count during load, so
					// a count of 40 becomes 32 in the model itself, without the project being
					// marked unsaved.
					this.numericUpDown1.Properties.MaxValue = 32;
					if (data.PropMultistage.StateCount > 32)
						data.PropMultistage.StateCount = 32;
					break;

				case MultistageType.Value:
					this.comboBox1.SelectedIndex = 1;
					this.numericUpDown1.Properties.MaxValue = int.MaxValue;
					break;
				// An unrecognized type clears the format selection and keeps whatever spinner
				// maximum was set before.
				default:
					this.comboBox1.SelectedIndex = -1;
					break;
			}
			// Runs after the maximum is adjusted, so the count shown respects the cap chosen
			// above.
			this.numericUpDown1.Value = (decimal) data.PropMultistage.StateCount;
			this.checkBox1.Checked = data.PropMultistage.UseCyclle;

			// Any order other than Before shows the second entry.
			if (data.PropMultistage.StateOrder == StateOrder.Before)
				this.comboBox2.SelectedIndex = 0;
			else
				this.comboBox2.SelectedIndex = 1;
		}

		/// <summary>
		/// Reloads the current function even though the PropFunction setter would skip it as
		/// unchanged.
		/// </summary>
		public void UpdateData()
		{
			FunComplexState tempFunction = this._propFunction;
			this._propFunction = null;
			Intenal_UpdateData(tempFunction);
			this._propFunction = tempFunction;
		}

		#endregion

		#region Override 方法
		public void RedrawAllContent()
		{
			this._ps=(Vallera.DalmeRio.Service.IPropertyService)ServiceManager.GetService("PropertyService");

			// The resource base name ends in the current UI language, and the resources are looked
			// up in the assembly that holds SetLanguagePanel.
			string _resourceString="Vallera.DalmeRio.Component.SF_FunctionButton.Function."+ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resmg = new ResourceManager(_resourceString, typeof(SetLanguagePanel).Assembly);

            this.label1.Text               = resmg.GetString("9_Write");
            this.label2.Text               = resmg.GetString("9_Read");
            this.label3.Text               = resmg.GetString("9_Type");
            this.label4.Text               = resmg.GetString("9_StateCount");
            this.label5.Text               = resmg.GetString("9_Direction");
            this.checkBox1.Text            = resmg.GetString("9_Cycle");

            // The selected index is saved before the item texts are replaced and restored
            // afterwards, so the displayed order survives relocalization.
            int index = this.comboBox2.SelectedIndex;
            
            this.comboBox2.Properties.Items[0]            = resmg.GetString("9_Before");
            this.comboBox2.Properties.Items[1]            = resmg.GetString("9_Next");
            this.comboBox2.SelectedIndex = index;

		}
		#endregion

		#region 事件處理
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
                return;

            this._propFunction.PropWriteTag.ID = this.varComboBox1.ChoiceVarId;

            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        private void varComboBox2_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
                return;

            this._propFunction.PropReadTag.ID = this.varComboBox2.ChoiceVarId;

            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_propFunction == null)
                return;
            
            // An index outside 0 and 1 leaves the type unchanged but still marks the project
            // unsaved.
            switch (this.comboBox1.SelectedIndex)
            {
                case 0:
                    this._propFunction.PropType = MultistageType.LSB;
                    // Switching to Bit Index limits the state count to 32, matching the load path.
                    this.numericUpDown1.Properties.MaxValue = 32;
                    if (this._propFunction.PropMultistage.StateCount > 32)
                    {
                        this._propFunction.PropMultistage.StateCount = 32;
                        // Setting the spinner raises ValueChanged, whose handler writes 32 to the
                        // function a second time.
                        this.numericUpDown1.Value = 32;
                    }
                    break;

                case 1:
                    this._propFunction.PropType = MultistageType.Value;
                    this.numericUpDown1.Properties.MaxValue = int.MaxValue;
                    break;
            }

            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }
        private void numericUpDown1_Leave(object sender, System.EventArgs e)
        {
        }

        private void comboBox2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_propFunction == null)
                return;

            // Any index other than 0, including no selection, stores Next.
            if (this.comboBox2.SelectedIndex == 0)
                this._propFunction.PropMultistage.StateOrder = StateOrder.Before;
            else 
                this._propFunction.PropMultistage.StateOrder = StateOrder.Next;

            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
                return;

            this._propFunction.PropMultistage.UseCyclle = this.checkBox1.Checked;

            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (_propFunction == null)
                return;

            // The spinner's limits, at least 2 and at most 32 or int.MaxValue depending on the
            // format, keep the converted value within int range.
            this._propFunction.PropMultistage.StateCount = Convert.ToInt32(this.numericUpDown1.Value);

            if (this.Project != null)
                this.Project.ProjectSaved = false;
        }
		#endregion
	}
}
