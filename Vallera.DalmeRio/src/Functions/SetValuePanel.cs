/*
 * Edits a SetValueFunction: a variable picker sets the written variable (PropWriteTag.ID) and a
 * spin editor holds the constant. Loading through PropFunction or UpdateData holds _propFunction
 * null so the handlers raised meanwhile do nothing. SetNUDRange looks up the chosen variable in
 * the project's VariableManager, sets the editor limits from its type, clamps the stored constant
 * into them and shows the range as a tooltip. Changing the variable reapplies the range, and
 * changing the number stores it as Int64 in Constant.
 */
#region

using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Properties;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using DevExpress.XtraEditors;

#endregion

namespace Vallera.DalmeRio.Functions
{
    /// <summary>
    /// Function 屬性的使用介面物件
    /// </summary>
    public class SetValuePanel : XtraUserControl, IRedrawAllContent
    {
        #region ---< Members >---

        private SpinEdit numericUpDown1;
        private LabelControl label2;
        private VarComboBox varComboBox1;
        private LabelControl label1;
        private ToolTip toolTip1;
        private global::System.ComponentModel.IContainer components;
        /// <summary>
        /// Must be set before PropFunction, since SetNUDRange calls Project.GetManager.
        /// </summary>
        public IProject Project;

        /// <summary>
        /// Function 屬性資料
        /// </summary>
        private SetValueFunction _propFunction;

        /// <summary>
        /// String Table
        /// </summary>
        private ResourceManager _rm;

        #endregion

        #region ---< Constructors / Destructors >---

        /// <summary>
        /// Construct
        /// </summary>
        public SetValuePanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.varComboBox1 = new Vallera.DalmeRio.VarComboBox();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.numericUpDown1.Location = new System.Drawing.Point(120, 40);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Appearance.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numericUpDown1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numericUpDown1.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.numericUpDown1.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numericUpDown1.Properties.AutoHeight = false;
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numericUpDown1.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.numericUpDown1.Properties.MinValue = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.numericUpDown1.Size = new System.Drawing.Size(160, 21);
            this.numericUpDown1.TabIndex = 11;
            this.numericUpDown1.EditValueChanged += new System.EventHandler(this.numericUpDown1_EditValueChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 21);
            this.label2.TabIndex = 10;
            this.label2.Text = "常數";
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
            this.varComboBox1.fFloat = true;
            this.varComboBox1.fInt = true;
            this.varComboBox1.fLong = true;
            this.varComboBox1.fString = false;
            this.varComboBox1.fWord = true;
            this.varComboBox1.Location = new System.Drawing.Point(120, 8);
            this.varComboBox1.Name = "varComboBox1";
            this.varComboBox1.Project = null;
            this.varComboBox1.Size = new System.Drawing.Size(160, 21);
            this.varComboBox1.TabIndex = 9;
            this.varComboBox1.ChoiceChanged += new System.EventHandler(this.varComboBox1_ChoiceChanged);
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 21);
            this.label1.TabIndex = 8;
            this.label1.Text = "寫入";
            // 
            // SetValuePanel
            // 
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.varComboBox1);
            this.Controls.Add(this.numericUpDown1);
            this.Name = "SetValuePanel";
            this.Size = new System.Drawing.Size(280, 72);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #region ---< Methods >---

        /// <summary>
        /// 取得或是設定函式屬性資料
        /// </summary>
        public SetValueFunction PropFunction
        {
                get { return _propFunction; }
                set
                {
                    // Assigning the same instance again does nothing.
                    if (ReferenceEquals(_propFunction, value)) return;

                    // Held null while loading so the handlers raised by the control updates return
                    // early.
                    _propFunction = null;

                    Intenal_UpdateData(value);
                    _propFunction = value;
                }
            }

        /// <summary>
        /// 更新函式屬性資料
        /// </summary>
        public void UpdateData()
        {
            // Reloads the controls and the range from the current function with the same guard.
            SetValueFunction cach = _propFunction;

            _propFunction = null;

            Intenal_UpdateData(cach);
            _propFunction = cach;
        }

        /// <summary>
        /// 實際更新函式屬性資料
        /// </summary>
        /// <param name="data">函式屬性資料</param>
        private void Intenal_UpdateData(SetValueFunction data)
        {
            if (data == null) return;

            varComboBox1.Project = Project;
            varComboBox1.ChoiceVarId = data.PropWriteTag.ID;

            // Called before SetNUDRange because that method formats its tooltip with _rm, which is
            // only assigned in RedrawAllContent.
            RedrawAllContent();

            SetNUDRange(data, numericUpDown1);
        }

        private void SetNUDRange(SetValueFunction fun, SpinEdit source)
       {
            VariableManager manager = (VariableManager)Project.GetManager("VariableManager");
            Variable writeVar = manager.GetVariable(fun.PropWriteTag.ID);
            string str = null;
            // If the variable is not found, for example when no variable is chosen, the editor
            // takes the 64-bit integer range.
            if (writeVar == null)
            {
                source.Properties.MaxValue = Int64.MaxValue;
                source.Properties.MinValue = Int64.MinValue;
                CheckValue(fun, source);
                str = string.Format(_rm.GetString("Range"), source.Properties.MinValue.ToString(), source.Properties.MaxValue.ToString());
                this.toolTip1.SetToolTip(source, str);
                return;
            }
            // A type with no case here keeps whatever limits the editor already had, for example
            // those of the previously chosen variable.
            switch (writeVar.Type)
            {
                case VARTYPE.BOOL: //BOOL
                    source.Properties.MaxValue = 1;
                    source.Properties.MinValue = 0;
                    break;
                case VARTYPE.BYTE:                    //BYTE
                    source.Properties.MaxValue = 255;
                    source.Properties.MinValue = 0;
                    break;
                case VARTYPE.CHAR: //CHAR
                    source.Properties.MaxValue = 127;
                    source.Properties.MinValue = -128;
                    break;
                case VARTYPE.WORD://WORD
                    source.Properties.MaxValue = 65535;
                    source.Properties.MinValue = 0;
                    break;
                case VARTYPE.SHORT: //SHORT
                    source.Properties.MaxValue = 32767;
                    source.Properties.MinValue = -32768;
                    break;
                case VARTYPE.DWORD://DWORD
                    // UInt32.MaxValue is 4294967295, beyond the int range; the decimal limit holds
                    // it.
                    source.Properties.MaxValue = UInt32.MaxValue;
                    source.Properties.MinValue = 0;
                    break;
                case VARTYPE.INT://INT
                    source.Properties.MaxValue = Int32.MaxValue;
                    source.Properties.MinValue = Int32.MinValue;
                    break;
                case VARTYPE.LONG://LONG
                    source.Properties.MaxValue = Int64.MaxValue;
                    source.Properties.MinValue = Int64.MinValue;
                    break;
            }
            // Clamping runs after the limits change, so a constant from a wider type is pulled in;
            // e.g. 300 with a BYTE variable becomes 255.
            CheckValue(fun, source);
            // The "Range" resource is formatted with the minimum and then the maximum.
            str = string.Format(_rm.GetString("Range"), source.Properties.MinValue.ToString(), source.Properties.MaxValue.ToString());
            this.toolTip1.SetToolTip(source, str);
       }

        private void CheckValue(SetValueFunction fun ,SpinEdit source)
        {
            // The function's own Constant is changed, not just the editor, so the clamped value is
            // what gets stored; e.g. -5 for a WORD becomes 0.
            if (fun.Constant > source.Properties.MaxValue)
            {
               fun.Constant = source.Properties.MaxValue;
            }
            else if(fun.Constant < source.Properties.MinValue)
            {
               fun.Constant = source.Properties.MinValue;
            }
            // Setting Value may raise EditValueChanged; while loading, that handler returns early,
            // but after a variable change it stores the value and marks the project unsaved.
            source.Value = fun.Constant;
        }

        /// <summary>
        /// 屬性使用者介面中的Variable ComboBox改變
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event</param>
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;

            _propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;

            // A new variable can have a narrower type, so the limits are reapplied and the
            // constant clamped at once.
            SetNUDRange(_propFunction, numericUpDown1);

            if (Project != null)
                Project.ProjectSaved = false;
        }

        /// <summary>
        /// 屬性使用者介面中的Numeric Up/ Down值改變
        /// </summary>
        private void numericUpDown1_EditValueChanged(object sender, EventArgs e)
        {

                if (_propFunction == null) return;

                // Convert.ToInt64 rounds a fractional decimal to the nearest even integer, e.g.
                // 2.5 becomes 2.
                _propFunction.Constant = Convert.ToInt64(numericUpDown1.Value);

                if (Project != null)
                    Project.ProjectSaved = false;
        }

        public void RedrawAllContent()
        {
            string resourceLocation = "Vallera.DalmeRio.Project.Functions.SetValue.";

                string lang = ServiceManager.WorkbenchService.UiLanguage;
                // Kept in a field because SetNUDRange reads it for the range tooltip.
                _rm = new ResourceManager(resourceLocation + lang, GetType().Assembly);

                label1.Text = _rm.GetString("Write");
                label2.Text = _rm.GetString("Constant");
        }

        #endregion Methods

    }
}
