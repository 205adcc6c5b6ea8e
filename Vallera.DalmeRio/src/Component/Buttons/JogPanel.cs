/*
 * Provides the property editor for a jog function: two variable pickers choose the write and read
 * variables, and two spin editors set the limit and the interval. When a FunJog is attached
 * through PropFunction, the panel points both pickers at its project, selects its variables and
 * loads localized labels. It then sizes both spin editors to the value range of the read variable,
 * or of the write variable when no read variable is chosen, and clamps Limit and Interval into
 * that range. Edits flow back into the function and clear the project's saved flag. During loading
 * the function reference is held at null, so the change handlers ignore programmatic updates.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;


namespace Vallera.DalmeRio.Component.Buttons
{
	public class JogPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
        private IPropertyService _ps;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Variable manager of the attached function's project. It is set in Intenal_UpdateData and
        /// used by SetNUDRange, so ranges can only be computed after a function is attached.
        /// </summary>
        private VariableManager _vm;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label4;
        private VarComboBox varComboBox1;
        private VarComboBox varComboBox2;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private DevExpress.XtraEditors.SpinEdit numericUpDown2;
        private FunJog _propFunction;
        /// <summary>
        /// Created in RedrawAllContent and needed by SetNUDRange to build the range tooltip text.
        /// </summary>
        private System.Resources.ResourceManager RM;

		public JogPanel()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

            // Opens the spin editors to the full Int32 range until SetNUDRange narrows them for a
            // variable type.
            numericUpDown1.Properties.MinValue = int.MinValue;
            numericUpDown1.Properties.MaxValue = int.MaxValue;
            numericUpDown2.Properties.MinValue = int.MinValue;
            numericUpDown2.Properties.MaxValue = int.MaxValue;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.varComboBox2 = new Vallera.DalmeRio.VarComboBox();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.numericUpDown2 = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "寫入";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(0, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 14);
            this.label2.TabIndex = 13;
            this.label2.Text = "讀取";
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label3.Location = new System.Drawing.Point(0, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 14);
            this.label3.TabIndex = 14;
            this.label3.Text = "極限";
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label4.Location = new System.Drawing.Point(0, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 14);
            this.label4.TabIndex = 15;
            this.label4.Text = "間隔";
            // 
            // varComboBox1
            // 
            this.varComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.varComboBox1.TabIndex = 16;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // varComboBox2
            // 
            this.varComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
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
            this.varComboBox2.TabIndex = 17;
            this.varComboBox2.ChoiceChanged += new System.EventHandler(this.varComboBox2_ChoiceChanged);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numericUpDown1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numericUpDown1.Location = new System.Drawing.Point(112, 64);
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
            this.numericUpDown1.Size = new System.Drawing.Size(160, 24);
            this.numericUpDown1.TabIndex = 18;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.numericUpDown2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numericUpDown2.Location = new System.Drawing.Point(112, 96);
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
            this.numericUpDown2.Size = new System.Drawing.Size(160, 24);
            this.numericUpDown2.TabIndex = 19;
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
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
            this.Size = new System.Drawing.Size(280, 128);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region 屬性

        public FunJog PropFunction
        {
            get{return _propFunction;}
            set
            {
                //如果和目前的值相等，則不做任何處理
                if (_propFunction == value)
                    return;

                // Clearing the field makes every change handler return early while the pickers and
                // spin editors are filled. Loading therefore does not mark the project unsaved.
                _propFunction = null;
                this.Intenal_UpdateData(value);

                _propFunction = value;
            }
        }
		#endregion

        #region 函式

        private void Intenal_UpdateData(FunJog data)
        {
            if (data == null)
                return;

            _vm = (VariableManager)data.Button.DesignerHost.Project.GetManager("VariableManager");

            this.varComboBox1.Project = data.Button.DesignerHost.Project;
            this.varComboBox2.Project = data.Button.DesignerHost.Project;

            this.varComboBox1.ChoiceVarId = data.PropWriteTag.ID;
            this.varComboBox2.ChoiceVarId = data.PropReadTag.ID;
            // Must run before SetNumericUpDown, because it creates RM, which SetNUDRange uses for
            // the tooltip text.
            this.RedrawAllContent();
            this.SetNumericUpDown(data);
        }

        public void UpdateData()
        {
            FunJog data = _propFunction;

            // Repeats the setter's null-and-restore sequence without its equality check, so the
            // controls are reloaded even when the same function is already attached.
            _propFunction = null;

            this.Intenal_UpdateData(data);

            _propFunction = data;
        }

        private void SetNumericUpDown(FunJog fun)
        {
            Guid index = Guid.Empty;
            // The read variable takes priority, and the write variable's range is used only when
            // the read variable ID is Guid.Empty.
            if(fun.PropReadTag.ID != Guid.Empty)
            {
                index = fun.PropReadTag.ID;
            }
            else 
            {
                index = fun.PropWriteTag.ID;
            }

            this.SetNUDRange(index,this.numericUpDown1);

            // Clamps the stored value into the new range before showing it, and the clamped value
            // is written back into the function. For example, a Limit of 300 with a Byte variable
            // (0 to 255) becomes 255.
            fun.Limit = this.CheckValue(fun.Limit, this.numericUpDown1);
            this.numericUpDown1.Value = fun.Limit;

            // The interval editor is sized from the same variable, so both editors always share
            // one range.
            this.SetNUDRange(index, this.numericUpDown2);

            fun.Interval = this.CheckValue(fun.Interval, this.numericUpDown2);
            this.numericUpDown2.Value = fun.Interval;
        }

        /// <summary>
        /// 依據傳入的變數ID找出對應的變數，並設定上下限值及提示字串
        /// </summary>
        /// <param name="index">欲控制的變數ID</param>
        /// <param name="source">欲設定上下限值的NumericUpDown</param>
        private void SetNUDRange(Guid index, SpinEdit source)
        {
            Variable var = this._vm.GetVariable(index);
            string msg = null;

            //因為有可能新增按鈕時，尚未設變數故在此直接設定為最大範圍
            if (var == null)
            {
                // Without a variable, the range becomes the full decimal range, which is wider
                // than the Int32 range set in the constructor.
                source.Properties.MaxValue = decimal.MaxValue;
                source.Properties.MinValue = decimal.MinValue;
                msg = string.Format(this.RM.GetString("Range"), source.Properties.MinValue.ToString(), source.Properties.MaxValue.ToString());
                this.toolTip1.SetToolTip(source, msg);
                return;
            }

            // A type without a case here leaves the editor's previous range in place, but the
            // tooltip below is still refreshed.
            switch (var.Type)
            {
                case (int)DataTypes.Bit:
                    source.Properties.MaxValue = 1;
                    source.Properties.MinValue = 0;
                    break;
                case (int)DataTypes.Byte:
                    source.Properties.MaxValue = 255;
                    source.Properties.MinValue = 0;
                    break;
                case (int)DataTypes.Char:
                    source.Properties.MaxValue = 127;
                    source.Properties.MinValue = -128;
                    break;
                case (int)DataTypes.Word:
                    source.Properties.MaxValue = 65535;
                    source.Properties.MinValue = 0;
                    break;
                case (int)DataTypes.Int:
                    source.Properties.MaxValue = 32767;
                    source.Properties.MinValue = -32768;
                    break;
                case (int)DataTypes.DWord:
                    source.Properties.MaxValue = 4294967295;
                    source.Properties.MinValue = 0;
                    break;
                case (int)DataTypes.Long:
                    source.Properties.MaxValue = 2147483647;
                    source.Properties.MinValue = -2147483648;
                    break;
                //注意!! 因為補齊字元只能在0-255的限制下補齊，故無法設定float上下限，並且float在timer中為小數點2位數，而數值計算為小數點4位數
                case (int)DataTypes.Float:
                    source.Properties.MaxValue = decimal.MaxValue;
                    source.Properties.MinValue = decimal.MinValue;
                    break;
            }
            // The localized Range format string is filled with the minimum first and the maximum
            // second.
            msg = string.Format(this.RM.GetString("Range"), source.Properties.MinValue.ToString(), source.Properties.MaxValue.ToString());
            this.toolTip1.SetToolTip(source, msg);
        }

        /// <summary>
        /// 檢查數值是否超過控制變數規定的上下限值
        /// </summary>
        /// <param name="CompareValue">欲檢查的數值</param>
        /// <param name="source">NumericUpDown本身參考</param>
        /// <returns></returns>
        private decimal CheckValue(decimal CompareValue, SpinEdit source)
        {
            // Returns the nearest bound without changing the editor. For example, with range -128
            // to 127, an input of -200 gives -128, 500 gives 127, and 50 is returned unchanged.
            if (CompareValue > source.Properties.MaxValue)
                return source.Properties.MaxValue;
            else if (CompareValue < source.Properties.MinValue)
                return source.Properties.MinValue;
            return CompareValue;
        }

        #endregion

        #region Event

		private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
		{
            if (this._propFunction == null)
                return;

            // Choosing a new variable re-derives both ranges, which can clamp and overwrite the
            // function's existing Limit and Interval.
            this._propFunction.PropWriteTag.ID = this.varComboBox1.ChoiceVarId;
            this.SetNumericUpDown(this._propFunction);

            // Only the saved flag depends on the project being present; the change stored above is
            // kept either way.
            if (this._propFunction.Button.DesignerHost.Project != null)
                this._propFunction.Button.DesignerHost.Project.ProjectSaved = false;
		}

        private void varComboBox2_ChoiceChanged(object sender, EventArgs e)
        {
            if (this._propFunction == null)
                return;

            // The read variable takes priority in SetNumericUpDown, so this change decides the
            // range whenever a read variable is chosen.
            this._propFunction.PropReadTag.ID = this.varComboBox2.ChoiceVarId;
            this.SetNumericUpDown(this._propFunction);

            if (this._propFunction.Button.DesignerHost.Project != null)
                this._propFunction.Button.DesignerHost.Project.ProjectSaved = false;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (this._propFunction == null)
                return;

            this._propFunction.Limit = this.numericUpDown1.Value;

            if (this._propFunction.Button.DesignerHost.Project != null)
                this._propFunction.Button.DesignerHost.Project.ProjectSaved = false;
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if (this._propFunction == null)
                return;

            // The spin editor's decimal value becomes the function's Interval; no clamping happens
            // in this handler.
            this._propFunction.Interval = this.numericUpDown2.Value;

            if (this._propFunction.Button.DesignerHost.Project != null)
                this._propFunction.Button.DesignerHost.Project.ProjectSaved = false;
        }

        #endregion

        #region IRedrawAllContent 成員

        public void RedrawAllContent()
        {
            this._ps = (IPropertyService)ServiceManager.GetService("PropertyService");

            // 依語系切換介面語言 
            String lang = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
            // RM is replaced on every redraw, so later range tooltips follow the current UI
            // language.
            this.RM = new System.Resources.ResourceManager(lang, typeof(JogPanel).Assembly);

            this.label1.Text = this.RM.GetString("Write");
            this.label2.Text = this.RM.GetString("Read");
            this.label3.Text = this.RM.GetString("Limit");
            this.label4.Text = this.RM.GetString("Interval");
        }

        #endregion
    }
}
