/*
 * Edits the settings of an InputNumericFunction: its write variable, decimal or hex format,
 * decimal places, optional max and min limits given as constants or variables, and a keyboard
 * action with a dialog page. Assigning PropFunction or calling UpdateData loads the object into
 * the controls through Intenal_UpdateData. While loading, _propFunction is held null so the change
 * handlers skip their write-back. Afterwards each handler copies one control's value into the
 * object and clears Project.ProjectSaved. Project must be set before any data is loaded. Spin edit
 * ranges follow the write variable's type, and the page list is rebuilt whenever the project
 * inserts, removes or renumbers a screen.
 */
namespace Vallera.DalmeRio.Functions
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Project.F7000;
    using Vallera.DalmeRio.Service;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Vallera.DalmeRio.Property;
    using Vallera.DalmeRio.UI;
    public partial class InputNumericPanel : DevExpress.XtraEditors.XtraUserControl, IRedrawAllContent
	{
        public InputNumericPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null while the controls are being filled, so every handler that checks it returns early
        /// instead of writing back during a load.
        /// </summary>
        InputNumericFunction _propFunction;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Syncfusion_Property")]
        public InputNumericFunction PropFunction
        {
            get { return _propFunction; }
            set
            {
                // Assigning the same object again does not reload the controls; UpdateData is the
                // way to refresh them.
                if (_propFunction == value) return;
                // Cleared before loading so that setting SelectedIndex, Value and Checked does not
                // write the old or half-loaded values back or mark the project unsaved; the new
                // object is stored only after loading.
                _propFunction = null;
                Intenal_UpdateData(value);
                _propFunction = value;
            }
        }

        /// <summary>
        /// Reloads every control from the current object using the same null-during-load guard as
        /// the setter; the write-variable handler calls it so ranges and decimal places match a
        /// newly chosen variable.
        /// </summary>
        public void UpdateData()
        {
            InputNumericFunction prop = _propFunction;
            _propFunction = null;

            Intenal_UpdateData(prop);

            _propFunction = prop;
            
        }

        void Intenal_UpdateData(InputNumericFunction data)
        {
            // A null object leaves the controls showing whatever they showed before.
            if (data == null) return;
            // Project is used here without a null check, so it must be assigned before
            // PropFunction or UpdateData.
            VariableManager varManager = (VariableManager)Project.GetManager("VariableManager");
            varComboBox1.Project = Project;
            varComboBox2.Project = Project;
            varComboBox3.Project = Project;
            comboBox1.SelectedIndex = data.MaxValueType;
            comboBox2.SelectedIndex = data.MinValueType;
            comboBox3.SelectedIndex = data.NumericFormat;
            comboBox4.SelectedIndex = data.PointPosition;
            varComboBox1.ChoiceVarId = data.PropWriteTag.ID; 
            varComboBox2.ChoiceVarId = data.MaxValueTag.ID;
            varComboBox3.ChoiceVarId = data.MinValueTag.ID;
            // The limit ranges are taken from the write variable's type; if no variable has that
            // ID, type 0 is used, which falls to the widest branches of InitialRang.
            Variable maxValueTag = varManager.GetVariable(data.PropWriteTag.ID);
            if (maxValueTag == null)
            {
                InitialRang(data, 0, sF_SpinEdit1);
                InitialRang(data, 0, sF_SpinEdit2);
            }
            else
            {
                InitialRang(data, maxValueTag.Type, sF_SpinEdit1);
                InitialRang(data, maxValueTag.Type, sF_SpinEdit2);
            }
            // This runs after InitialRang, so each spin edit already has the range and decimal
            // places for the write variable's type when its value is set.
            sF_SpinEdit1.Value = data.MaxValueConstant;
            sF_SpinEdit2.Value = data.MinValueConstant;
            checkBox1.Checked  = data.UseLimit;
            ActionCB.SelectedIndex = (int)data.Keyboard.Action;
            SetScreenPage(Project.Screens, data.Keyboard.ScreenNo);
            // Every refresh, including the one triggered by choosing a write variable, comes
            // here; each handler is removed before it is added so the project holds one copy,
            // which Dispose removes.
            Project.InsertScreenEvent  -= Project_InsertScreenEvent;
            Project.RemoveScreenEvent  -= Project_RemoveScreenEvent;
            Project.PageCodeChanged    -= Project_PageCodeChanged;
            Project.InsertScreenEvent  += Project_InsertScreenEvent;
            Project.RemoveScreenEvent  += Project_RemoveScreenEvent;
            Project.PageCodeChanged    += Project_PageCodeChanged;
            
        }

        /// <summary>
        /// Lists the PageCode of each dialog screen and selects CheckPage only if it is among them;
        /// otherwise the selection stays empty, and the ScreenNoCB handler ignores an empty
        /// selection, so Keyboard.ScreenNo keeps its stored value.
        /// </summary>
        void SetScreenPage(ScreenCollection Screens, int CheckPage)
        {
            // The selection is cleared before the items so that no stale page stays selected after
            // the list is rebuilt.
            ScreenNoCB.SelectedItem = null;
            ScreenNoCB.Properties.Items.Clear();
            foreach (BaseScreen screen in Screens)
            {
                if (screen.ScreenType != ScreenTypes.Dialog) continue;
                ScreenNoCB.Properties.Items.Add(screen.PageCode);
                
            }
            if (ScreenNoCB.Properties.Items.Contains(CheckPage))
            {
                ScreenNoCB.SelectedItem = CheckPage;
            }

        }

        /// <summary>
        /// Sets a spin edit's display base, limits and decimal places from the format and a
        /// variable type code. For example, type 0x83 gives -32768 to 32767 in decimal but 0 to
        /// 65535 in hex, because the hex branch gives signed types the unsigned range of the same
        /// width.
        /// </summary>
        private void InitialRang(InputNumericFunction data,int type, SF_SpinEdit source)
        {
            switch (data.NumericFormat)
            {
                case 0:
                    source.ValueType = SpinEditValueType.Decimal;
                    break;
                case 1:
                    source.ValueType = SpinEditValueType.Hexadecimal;
                    break;
            }
            switch (data.NumericFormat)
            {
                case 0:
                    {
                        if (type == 0x02)//BYTE
                        {
                            source.MaxValue = 0xFF;
                            source.MinValue = 0x00;
                        }
                        else if (type == 0x82)//CHAR
                        {
                            source.MaxValue = 0x7F;
                            source.MinValue = -0x80;
                        }
                        else if (type == 0x03)//WORD
                        {
                            source.MaxValue = 0xFFFF;
                            source.MinValue = 0x00;
                        }
                        else if (type == 0x83)//SIGNED WORD
                        {
                            source.MaxValue = 0x7FFF;
                            source.MinValue = -0x8000;
                        }
                        else if (type == 0x04 || type == 0x08)//DWORD, QWORD
                        {
                            source.MaxValue = (decimal)4294967295;
                            source.MinValue = 0x00;
                        }
                        else if (type == 0x84 || type == 0x88)//DwINT, QWINT
                        {
                            source.MaxValue = 0x7FFFFFFF;
                            source.MinValue = -0x80000000;
                        }
                        else
                        {
                            source.MaxValue = uint.MaxValue;
                            source.MinValue = uint.MinValue;
                        }
                        break;
                    }
                case 1:
                    {
                        if (type == 0x02 || type == 0x82)//BYTE,CHAR
                        {
                            source.MaxValue =  0xFF;
                            source.MinValue =  0x00;
                        }
                        else if (type == 0x03 || type == 0x83)// WORD,WINT
                        {
                            source.MaxValue =0xffff;
                            source.MinValue =0x00;
                        }
                        else
                        {
                            source.MaxValue = (decimal)0xffffffff;
                            source.MinValue = (decimal)0x00;
                        }
                        break;
                    }
            }
            // PointPosition is the combo index 0 to 11, which is also the digit count, since the
            // items are "0" through "11".
            source.DecimalPlaces = data.PointPosition;
        }

        private decimal CheckValue(decimal value, SpinEdit source)
        {
            if (value > source.Properties.MaxValue)
            {
                value = source.Properties.MaxValue;
            }
            else if (value < source.Properties.MinValue)
            {
                value = source.Properties.MinValue;
            }
            return value;

        }

        #region Events
        private void varComboBox1_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            // After the new variable ID is stored, the whole panel is reloaded, because the limit
            // ranges depend on the variable's type.
            _propFunction.PropWriteTag.ID = varComboBox1.ChoiceVarId;
            UpdateData();
            if (Project != null) Project.ProjectSaved = false;
        }

        private void comboBox3_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            // Index 0 is decimal and 1 is hex; both spin edits change base together so the max and
            // min limits always use the same format.
            _propFunction.NumericFormat = comboBox3.SelectedIndex;
            if (_propFunction.NumericFormat == 0)
            {
                sF_SpinEdit1.ValueType = SpinEditValueType.Decimal;
                sF_SpinEdit2.ValueType = SpinEditValueType.Decimal;
            }
            else
            {
                sF_SpinEdit1.ValueType = SpinEditValueType.Hexadecimal;
                sF_SpinEdit2.ValueType = SpinEditValueType.Hexadecimal;
            }
            // The ranges depend on the format too, so they are recomputed for the write
            // variable's type; a constant outside the new range is clamped and stored.
            Variable writeTag = ((VariableManager)Project.GetManager("VariableManager")).GetVariable(_propFunction.PropWriteTag.ID);
            InitialRang(_propFunction, writeTag == null ? 0 : writeTag.Type, sF_SpinEdit1);
            InitialRang(_propFunction, writeTag == null ? 0 : writeTag.Type, sF_SpinEdit2);
            if (Project != null) Project.ProjectSaved = false;
        }

        private void comboBox4_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            // Both spin edits get the same number of decimal places.
            _propFunction.PointPosition = comboBox4.SelectedIndex;
            sF_SpinEdit1.DecimalPlaces = _propFunction.PointPosition;
            sF_SpinEdit2.DecimalPlaces = _propFunction.PointPosition;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The limit panel is enabled or disabled before the null check, so it also follows the
            // check box while data is being loaded.
            panel1.Enabled = checkBox1.Checked;
            if (_propFunction == null) return;
            _propFunction.UseLimit = checkBox1.Checked;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            // Index 0 shows the constant spin edit and index 1 the variable picker; both sit at
            // the same position, and index -1 hides both.
            varComboBox2.Visible = comboBox1.SelectedIndex == 1;
            sF_SpinEdit1.Visible = comboBox1.SelectedIndex == 0;
            if (_propFunction == null) return;
            _propFunction.MaxValueType = comboBox1.SelectedIndex;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void sF_SpinEdit1_ValueChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            _propFunction.MaxValueConstant = sF_SpinEdit1.Value;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void varComboBox2_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            _propFunction.MaxValueTag.ID = varComboBox2.ChoiceVarId;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void comboBox2_SelectedValueChanged(object sender, EventArgs e)
        {
            // Same switch as for the max limit, applied to the min row.
            varComboBox3.Visible = comboBox2.SelectedIndex == 1;
            sF_SpinEdit2.Visible = comboBox2.SelectedIndex == 0;
            if (_propFunction == null) return;
            _propFunction.MinValueType = comboBox2.SelectedIndex;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void sF_SpinEdit2_ValueChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            _propFunction.MinValueConstant = sF_SpinEdit2.Value;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void varComboBox3_ChoiceChanged(object sender, EventArgs e)
        {
            if (_propFunction == null) return;
            _propFunction.MinValueTag.ID = varComboBox3.ChoiceVarId;
            if (Project != null) Project.ProjectSaved = false;
        }
        #endregion
        private void ActionCB_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Screen selection applies only to action index 1, the second item; its enabled state
            // is set even during loading.
            if (ActionCB.SelectedIndex == 1)
                ScreenNoLB.Enabled = ScreenNoCB.Enabled = true;
            else
                ScreenNoLB.Enabled = ScreenNoCB.Enabled = false;

            if (_propFunction == null) return;
            // The combo index is cast directly to KeyboardAction, so the item order must match
            // that enum.
            _propFunction.Keyboard.Action = (KeyboardAction)ActionCB.SelectedIndex;
            if (Project != null) Project.ProjectSaved = false;
        }

        private void ScreenNoCB_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // An empty selection, as left by SetScreenPage when the stored page no longer exists,
            // changes nothing.
            if (_propFunction == null || ScreenNoCB.SelectedItem == null) return;
            // The items are the PageCode values added in SetScreenPage, so SelectedItem can be
            // unboxed to int.
            _propFunction.Keyboard.ScreenNo = (int)ScreenNoCB.SelectedItem;
            if (Project != null) Project.ProjectSaved = false;
        }

        /// <summary>
        /// Rebuilds the list and tries to keep the current page; with nothing selected it tries 0,
        /// which is selected only if a dialog screen has page code 0.
        /// </summary>
        void Project_InsertScreenEvent(object sender, BaseScreen screen)
        {
            int SelectIndex = 0;
            if (ScreenNoCB.SelectedIndex != -1)
                SelectIndex = (int)ScreenNoCB.SelectedItem;
            SetScreenPage(Project.Screens, SelectIndex);
        }
        void Project_RemoveScreenEvent(object sender, BaseScreen screen)
        {
            int SelectIndex = 0;
            if (ScreenNoCB.SelectedIndex != -1)
                SelectIndex = (int)ScreenNoCB.SelectedItem;
            SetScreenPage(Project.Screens, SelectIndex);
        }
        /// <summary>
        /// The old and new codes are not used: if the selected page 5 is renumbered to 7, the
        /// rebuilt list holds 7 but not 5, so the selection is left empty.
        /// </summary>
        void Project_PageCodeChanged(object sender, int oldCode, int newCode)
        {
            int SelectIndex = 0;
            if (ScreenNoCB.SelectedIndex != -1)
                SelectIndex = (int)ScreenNoCB.SelectedItem;
            SetScreenPage(Project.Screens, SelectIndex);
        }

        public void RedrawAllContent()
        {
            // The resource base name is this prefix followed by the current UI language, so each
            // language has its own resource set.
            string Para = "Vallera.DalmeRio.Project.Functions.InputNumeric.";
            string Lang = ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager stringManager = new ResourceManager(Para + Lang, GetType().Assembly);
            label1.Text = stringManager.GetString("WriteTag");
            label4.Text = stringManager.GetString("Format");
            label5.Text = stringManager.GetString("Point");
            label2.Text = stringManager.GetString("Max");
            label3.Text = stringManager.GetString("Min");
            checkBox1.Text = stringManager.GetString("Limit");
            // Replacing an item's text can change the selection, so the index is saved first and
            // restored afterwards.
            int SelectIndex = comboBox1.SelectedIndex;
            comboBox1.Properties.Items[0] = stringManager.GetString("Numeric");
            comboBox1.Properties.Items[1] = stringManager.GetString("Variable");
            comboBox1.SelectedIndex = SelectIndex;
            SelectIndex = comboBox2.SelectedIndex;
            comboBox2.Properties.Items[0] = stringManager.GetString("Numeric");
            comboBox2.Properties.Items[1] = stringManager.GetString("Variable");
            comboBox2.SelectedIndex = SelectIndex;
            SelectIndex = comboBox3.SelectedIndex;
            comboBox3.Properties.Items[0] = stringManager.GetString("Dec");
            comboBox3.Properties.Items[1] = stringManager.GetString("Hex");
            comboBox3.SelectedIndex = SelectIndex;
            ActionLB.Text = stringManager.GetString("Action");
            ScreenNoLB.Text = stringManager.GetString("ScreenNo");
            // The action list is rebuilt from keys "ActionType0", "ActionType1" and so on, one for
            // each item it had before, so its length stays the same.
            int iCount = ActionCB.Properties.Items.Count;
            SelectIndex = ActionCB.SelectedIndex;
            ActionCB.Properties.Items.Clear();
            for (Int32 i = 0; i < iCount; i++)
                ActionCB.Properties.Items.Add(stringManager.GetString("ActionType" + i));
            ActionCB.SelectedIndex = SelectIndex;
        }
    }
}
