/*
 * Edits the value-range settings of a numeric component: an on/off switch, a maximum and a minimum
 * that are each either a constant or a project variable, and fore and back colors for values above
 * the maximum or below the minimum. DataSource stores the component, UpdateData copies its range
 * settings into the controls, and each control's change handler writes one setting straight back
 * to the component. UpdateData clears _component while it fills the controls, so the handlers that
 * those assignments fire return early instead of writing half-loaded values back. Spin-edit limits
 * follow the bound variable's type code and the component's display base, and RedrawAllContent
 * reloads the captions from culture-specific resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
    public partial class View_Range : DevExpress.XtraEditors.XtraUserControl, IAttributePanel, IRedrawAllContent
    {
        //=====================================================================
        VariableManager _vm;
        //=====================================================================
        // 資源存在名稱空間
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_Numeric.Resource.";
        /// <summary>
        /// Built anew on every RedrawAllContent call from ResourceSpace plus the current UI
        /// language name; it stays null until that method has run.
        /// </summary>
        System.Resources.ResourceManager RM;
        //=====================================================================

        private BaseComponent _component = null;

        /// <summary>
        /// The component being edited, or null before DataSource has been called.
        /// </summary>
        public BaseComponent Component
        {
            get { return _component; }
        }

        /// <summary>
        /// Design surface passed to DataSource; it is stored here but not read by the code in this
        /// class.
        /// </summary>
        private IDesignSurface _ds = null;

        public IDesignSurface ds
        {
            get { return _ds; }
        }

        public View_Range()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Refreshes every control from the current component. _component is nulled for the
        /// duration so the CheckedChanged, SelectedIndexChanged, ValueChanged and color handlers
        /// raised by UpdataData see no target and return early. It is then restored so that later
        /// user edits are written back again.
        /// </summary>
        public void UpdateData()
        {
            BaseComponent OldComponent = _component;
            // Without this, loading the max constant could fire MaxRangeNUD_ValueChanged before
            // the min constant is loaded, and the handlers would write control defaults over the
            // component's real settings.
            _component = null;

            UpdataData(OldComponent);
            _component = OldComponent;
        }

        /// <summary>
        /// Only records the surface and the component; the controls are not refreshed here, so a
        /// caller has to follow with UpdateData to show the new component's values.
        /// </summary>
        public void DataSource(IProject project, BaseComponent source, IDesignSurface ds)
        {            
            _ds = ds;

            // 若用新的物件才來Update
            if (_component != source)
            {
                _component = source;
            }
        }

        /// <summary>
        /// Copies the range settings of source into the controls. source is expected to be an
        /// SF_Numeric whose designer host has a project with a "VariableManager". It returns at
        /// once for null.
        /// </summary>
        void UpdataData(BaseComponent source)
        {
            if (source == null)
                return;

            SF_Numeric num = source as SF_Numeric;
            // Cached for GetVarType, which SetNUDRange calls below; none of the SetNUDRange
            // overloads can run before this field is set.
            _vm = (VariableManager)source.DesignerHost.Project.GetManager("VariableManager");

            #region 啟用
            // Setting Checked fires ReadCK_CheckedChanged, which enables or disables
            // RangeSetPanel. Because _component is null at this point, that handler skips the
            // color-panel logic, so that logic is repeated at the end of this method.
            RangeCK.Checked = num.PropNumericRange.IsUse;
            #endregion

            #region 最大值 變數
            MaxRangeVarCB.Project = ProjectService.Projects.CurrentProject;
            MaxRangeVarCB.ChoiceVarId = num.PropNumericRange.MaxVarID.ID;
            #endregion

            #region 最大值 常數範圍 & 小數點位數
            // Limits and value base are set before the stored constants are assigned, so each
            // constant is applied under the limits of the bound variable's type rather than the
            // designer's 0..0 defaults.
            SetNUDRange(num, sF_SpinEdit1);
            SetNUDRange(num, sF_SpinEdit2);
            sF_SpinEdit1.Value = num.PropNumericRange.Max_Constant;
            sF_SpinEdit2.Value = num.PropNumericRange.Min_Constant;


            // Both spin edits show as many decimal places as the component displays.
            sF_SpinEdit1.DecimalPlaces = num.PropNumeric.DotSite;
            sF_SpinEdit2.DecimalPlaces = num.PropNumeric.DotSite;
            #endregion

            #region 最小值 變數
            MinRangeVarCB.Project = ProjectService.Projects.CurrentProject;
            MinRangeVarCB.ChoiceVarId = num.PropNumericRange.MinVarID.ID;
            #endregion

            #region 範圍
            // Assigning SelectedIndex fires ReadMaxCB_SelectedIndexChanged and
            // ReadMinCB_SelectedIndexChanged, which show either the spin edit (index 0) or the
            // variable picker (index 1); with _component null they only change visibility.
            MaxRangeCB.SelectedIndex = num.PropNumericRange.MaxType;
            MinRangeCB.SelectedIndex = num.PropNumericRange.MinType;
            #endregion

            #region 設定高低範圍顏色
            MaxForceCB.SelectColor = num.PropNumericRange.MaxColorSet.ForeColor;
            MaxBackCB.SelectColor = num.PropNumericRange.MaxColorSet.BackColor;
            MaxBackTransparentCK.Checked = num.PropNumericRange.MaxColorSet.BackTransparent;

            MinForceCB.SelectColor = num.PropNumericRange.MinColoSet.ForeColor;
            MinBackCB.SelectColor = num.PropNumericRange.MinColoSet.BackColor;
            MinBackTransparentCK.Checked = num.PropNumericRange.MinColoSet.BackTransparent;
            #endregion
            
            // Write-mode components get the color panel disabled. When IsUse is false the panel's
            // Enabled state is left as it was, but its parent RangeSetPanel has already been
            // disabled through RangeCK.
            if (num.PropNumericRange.IsUse)
            {
                if (num.PropNumeric.TypeChoice == NumericOperateMode.Write)
                {
                    SetColorPanel.Enabled = false;
                }
                else
                    SetColorPanel.Enabled = true;
            }


        }


        /// <summary>
        /// 取得變數類型
        /// </summary>
        /// <param name="num"></param>
        /// <returns>資料型態</returns>
        int GetVarType(SF_Numeric num)
        {
            // The variable is taken from the read tag in Read mode and from the write tag in every
            // other mode. Needs _vm, which UpdataData sets.
            Variable var = null;
            if (num.PropNumeric.TypeChoice == NumericOperateMode.Read)
                var = _vm.GetVariable(num.PropReadTag.ID);
            else
                var = _vm.GetVariable(num.PropWriteTag.ID);
            // An unknown variable gives -1, which matches none of the type codes tested in
            // SetNUDRange and so falls into their else branches.
            if (var == null)
            {
                return -1;
            }
            return var.Type;
        }

        /// <summary>
        /// 設定數值上下限
        /// </summary>
        /// <param name="num">數值元件</param>
        /// <param name="source">數字上下</param>
        void SetNUDRange(SF_Numeric num, DevExpress.XtraEditors.SpinEdit source) 
        {
            // Sets the limits of a plain DevExpress SpinEdit from the display base and the
            // variable type code. In the decimal displays the signed codes get two's-complement
            // ranges. In octal and hex each width is shown unsigned, so code 130 gets 0..255
            // there. BCD allows two decimal digits per byte, so code 3 or 131 gets 0..9999. An
            // unknown type (-1) gets the full decimal range, 0..4294967295 for octal or hex, or
            // 0..99999999 for BCD.
            int type = GetVarType(num);

            switch (num.PropNumeric.DisplayType)
            {
                case NumericDisplayType.UnsignDecimal:
                case NumericDisplayType.SignDecimal:
                    if (type == 2) //byte
                    {
                        
                        source.Properties.MaxValue = 255;
                        source.Properties.MinValue = 0;
                    }
                    else if (type == 130)//sbyte
                    {
                        source.Properties.MaxValue = 127;
                        source.Properties.MinValue = -128;
                    }
                    else if (type == 3)//uint
                    {
                        source.Properties.MaxValue = 65535;
                        source.Properties.MinValue = 0;
                    }
                    else if (type == 131)//int
                    {
                        source.Properties.MaxValue = 32767;
                        source.Properties.MinValue = -32768;
                    }
                    else if (type == 4)//ulong
                    {
                        source.Properties.MaxValue = 4294967295;
                        source.Properties.MinValue = 0;
                    }
                    else if (type == 132)//long
                    {
                        source.Properties.MaxValue = 2147483647;
                        source.Properties.MinValue = -2147483648;
                    }
                    else
                    {
                        // Reached for -1 and for any type code not listed above, leaving the
                        // editor effectively unbounded.
                        source.Properties.MaxValue = decimal.MaxValue;
                        source.Properties.MinValue = decimal.MinValue;
                    }
                    break;
                case NumericDisplayType.Octal:
                case NumericDisplayType.Hexadecimal:
                    // Octal and hex treat the signed and unsigned code of the same width alike, so
                    // negative values cannot be entered in these bases.
                    if (type == 2 || type == 130)//sbyte & byte
                    {
                        source.Properties.MaxValue = 255;
                        source.Properties.MinValue = 0;
                    }
                    else if (type == 3 || type == 131)//uint & int
                    {
                        source.Properties.MaxValue = 65535;
                        source.Properties.MinValue = 0;
                    }
                    else
                    {
                        source.Properties.MaxValue = 4294967295;
                        source.Properties.MinValue = 0;
                    }
                    break;
                // Two BCD digits fit in each byte: one byte gives at most 99, two give 9999, and
                // anything else gets eight digits, 99999999.
                case NumericDisplayType.BCD:
                    if (type == 2 || type == 130)//sbyte & byte
                    {
                        source.Properties.MaxValue = 99;
                        source.Properties.MinValue = 0;
                    }
                    else if (type == 3 || type == 131)//uint & int
                    {
                        source.Properties.MaxValue = 9999;
                        source.Properties.MinValue = 0;
                    }
                    else
                    {
                        source.Properties.MaxValue = 99999999;
                        source.Properties.MinValue = 0;
                    }
                    break;
            }

        }

        /// <summary>
        /// Same limits as the SpinEdit overload, applied to the custom SF_SpinEdit that UpdataData
        /// uses for both constants. It also switches the editor's number base first.
        /// </summary>
        void SetNUDRange(SF_Numeric num, Vallera.DalmeRio.UI.SF_SpinEdit source)
        {
            int type = GetVarType(num);

            switch (num.PropNumeric.DisplayType)
            {
                case NumericDisplayType.UnsignDecimal:
                case NumericDisplayType.SignDecimal:
                case NumericDisplayType.BCD:
                    // BCD values are entered as ordinary decimal digits; only the limits below
                    // differ from the decimal displays.
                    source.ValueType = SpinEditValueType.Decimal;
                    break;
                case NumericDisplayType.Octal:
                    source.ValueType = SpinEditValueType.Octal;
                    break;
                case NumericDisplayType.Hexadecimal:
                    source.ValueType = SpinEditValueType.Hexadecimal;
                    break;
            }




            // A display type that matches no case leaves the previous value type and limits in
            // place, in both this switch and the one above.
            switch (num.PropNumeric.DisplayType)
            {
                case NumericDisplayType.UnsignDecimal:
                case NumericDisplayType.SignDecimal:
                    if (type == 2) //byte
                    {

                        source.MaxValue = 255;
                        source.MinValue = 0;
                    }
                    else if (type == 130)//sbyte
                    {
                        source.MaxValue = 127;
                        source.MinValue = -128;
                    }
                    else if (type == 3)//uint
                    {
                        source.MaxValue = 65535;
                        source.MinValue = 0;
                    }
                    else if (type == 131)//int
                    {
                        source.MaxValue = 32767;
                        source.MinValue = -32768;
                    }
                    else if (type == 4)//ulong
                    {
                        source.MaxValue = 4294967295;
                        source.MinValue = 0;
                    }
                    else if (type == 132)//long
                    {
                        source.MaxValue = 2147483647;
                        source.MinValue = -2147483648;
                    }
                    else
                    {
                        source.MaxValue = decimal.MaxValue;
                        source.MinValue = decimal.MinValue;
                    }
                    break;
                case NumericDisplayType.Octal:
                case NumericDisplayType.Hexadecimal:
                    if (type == 2 || type == 130)//sbyte & byte
                    {
                        source.MaxValue = 255;
                        source.MinValue = 0;
                    }
                    else if (type == 3 || type == 131)//uint & int
                    {
                        source.MaxValue = 65535;
                        source.MinValue = 0;
                    }
                    else
                    {
                        source.MaxValue = 4294967295;
                        source.MinValue = 0;
                    }
                    break;
                case NumericDisplayType.BCD:
                    if (type == 2 || type == 130)//sbyte & byte
                    {
                        source.MaxValue = 99;
                        source.MinValue = 0;
                    }
                    else if (type == 3 || type == 131)//uint & int
                    {
                        source.MaxValue = 9999;
                        source.MinValue = 0;
                    }
                    else
                    {
                        source.MaxValue = 99999999;
                        source.MinValue = 0;
                    }
                    break;
            }

        }

        /// <summary>
        /// Same limits for a WinForms NumericUpDown. That control has only a hexadecimal flag, so
        /// an Octal display keeps decimal digits here while still getting the octal limits.
        /// </summary>
        void SetNUDRange(SF_Numeric num, System.Windows.Forms.NumericUpDown source)
        {
            int type = GetVarType(num);

            // Reset explicitly so that a control reused after a hex component does not keep
            // showing hex.
            if (num.PropNumeric.DisplayType == NumericDisplayType.Hexadecimal)
            {
                source.Hexadecimal = true;
            }
            else
            {
                source.Hexadecimal = false;
            }

            switch (num.PropNumeric.DisplayType)
            {
                case NumericDisplayType.UnsignDecimal:
                case NumericDisplayType.SignDecimal:
                    if (type == 2) //byte
                    {

                        source.Maximum = 255;
                        source.Minimum = 0;
                    }
                    else if (type == 130)//sbyte
                    {
                        source.Maximum = 127;
                        source.Minimum = -128;
                    }
                    else if (type == 3)//uint
                    {
                        source.Maximum = 65535;
                        source.Minimum = 0;
                    }
                    else if (type == 131)//int
                    {
                        source.Maximum = 32767;
                        source.Minimum = -32768;
                    }
                    else if (type == 4)//ulong
                    {
                        source.Maximum = 4294967295;
                        source.Minimum = 0;
                    }
                    else if (type == 132)//long
                    {
                        source.Maximum = 2147483647;
                        source.Minimum = -2147483648;
                    }
                    else
                    {
                        source.Maximum = decimal.MaxValue;
                        source.Minimum = decimal.MinValue;
                    }
                    break;
                case NumericDisplayType.Octal:
                case NumericDisplayType.Hexadecimal:
                    if (type == 2 || type == 130)//sbyte & byte
                    {
                        source.Maximum = 255;
                        source.Minimum = 0;
                    }
                    else if (type == 3 || type == 131)//uint & int
                    {
                        source.Maximum = 65535;
                        source.Minimum = 0;
                    }
                    else
                    {
                        source.Maximum = 4294967295;
                        source.Minimum = 0;
                    }
                    break;
                case NumericDisplayType.BCD:
                    if (type == 2 || type == 130)//sbyte & byte
                    {
                        source.Maximum = 99;
                        source.Minimum = 0;
                    }
                    else if (type == 3 || type == 131)//uint & int
                    {
                        source.Maximum = 9999;
                        source.Minimum = 0;
                    }
                    else
                    {
                        source.Maximum = 99999999;
                        source.Minimum = 0;
                    }
                    break;
            }

        }

        /// <summary>
        /// 取得數字在哪個位置
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        int GetDotPlace(decimal Value)
        {
            // Convert.ToString formats with the current culture, so a culture whose decimal
            // separator is not '.' produces no match in the loop and the method returns 0.
            String str = Convert.ToString(Value);
            int DotPlace = 0;
            // Counts the characters after the last '.' by scanning from the end. For 10.123m the
            // string is "10.123" and 3 is returned. For 10.10m it is "10.10", giving 2, because
            // decimal keeps trailing zeros. A value with no '.' returns 0.
            for (int i = str.Length - 1; i >= 0; i--)
            {
                if (str[i] == '.')
                {
                    return DotPlace;
                }
                DotPlace++;
            }
            return 0;
        }

        /// <summary>
        /// 取出小數點之後最末端的1.000000001，如：10.123則回傳0.001
        /// </summary>
        /// <param name="DotPlace"></param>
        /// <returns></returns>
        decimal GetAddNumber(int DotPlace)
        {
            // Builds the smallest step for a number of decimal places by padding "1" with leading
            // zeros and then placing a point after the first character. For DotPlace 3: "1"
            // becomes "0001", then "0.001", which is 0.001. For DotPlace 0 the text is "1.", which
            // parses as 1.
            string incrementText = "1";
            for (int i = 0; i < DotPlace; i++)
            {
                incrementText = incrementText.Insert(0, "0");
            }
            incrementText = incrementText.Insert(1, ".");
            return Convert.ToDecimal(incrementText);
        }

        /// <summary>
        /// 檢查數值範圍是否正確
        /// </summary>
        /// <param name="num"></param>
        /// <returns>false:錯誤</returns>
        bool CompareRange(SF_Numeric num, decimal CompareValue, ref string MaxText, ref string MinText)
        {
            // Checks that CompareValue fits the component's digit layout: NumericLength digits in
            // total, of which DotSite follow the point. It also appends an all-'0' and an all-'9'
            // pattern of that layout to MinText and MaxText.
            String InputStr = Convert.ToString(CompareValue);
            bool Dot = true;
            int PlusCounter = 0;
            int PlusDotCounter = 0;
            int MinuseCounter = 0;
            int MinuseDotCounter = 0;
            // For NumericLength 5 and DotSite 2, the point goes in after i == 3. PlusCounter ends
            // at 3 and PlusDotCounter at 2, and the texts gain "000.00" and "999.99". Because +=
            // is used, the patterns are appended to whatever text the caller passes in.
            for (int i = 1; i <= num.PropNumeric.NumericLength; i++)
            {
                MinText += "0";
                MaxText += "9";

                if (Dot)
                    PlusCounter++;
                else
                    PlusDotCounter++;

                //小數點
                if (i == (num.PropNumeric.NumericLength - num.PropNumeric.DotSite))
                {
                    // With DotSite 0 the match happens on the last digit, so no trailing point is
                    // added. With DotSite equal to NumericLength the match never happens, and
                    // every digit counts as an integer digit.
                    if (i < num.PropNumeric.NumericLength)
                    {
                        MinText += ".";
                        MaxText += ".";
                    }
                    // After this step, digits counted on later passes are fraction digits.
                    Dot = false;
                }

            }
            //負號
            if (InputStr[0] == '-')
            {
                // The sign is not a digit, so it is dropped before counting, and both limit texts
                // are given the same sign.
                InputStr = InputStr.Remove(0, 1);
                MinText = MinText.Insert(0, "-");
                MaxText = MaxText.Insert(0, "-");
            }

            // Counts the input's integer digits (MinuseCounter) and fraction digits
            // (MinuseDotCounter), skipping the point.
            Dot = true;
            for (int i = 0; i < InputStr.Length; i++)
            {
                if (InputStr[i] == '.')
                {
                    Dot = false;
                }
                else
                {
                    if (Dot)
                        MinuseCounter++;
                    else
                        MinuseDotCounter++;
                }
            }

            // With the 5/2 layout above, 1234.5 fails on its 4 integer digits, -12.345 fails on
            // its 3 fraction digits, and 12.3 passes.
            if ((MinuseCounter > PlusCounter) || (MinuseDotCounter > PlusDotCounter))
            {
                return false;
            }
            return true;


        }

        /// <summary>
        /// RangeSetPanel follows the check box even while no component is bound, so the editors
        /// stay disabled whenever the range is off.
        /// </summary>
        private void ReadCK_CheckedChanged(object sender, EventArgs e)
        {
            if (RangeCK.Checked)
                RangeSetPanel.Enabled = true;
            else
                RangeSetPanel.Enabled = false;

            // Also the path taken while UpdateData is filling the controls.
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;    
            
            // Same rule as at the end of UpdataData: range colors cannot be edited for a component
            // in Write mode.
            if(RangeCK.Checked)
                if (num.PropNumeric.TypeChoice == NumericOperateMode.Write)
                {
                    SetColorPanel.Enabled = false;
                }
                else
                    SetColorPanel.Enabled = true;

            // Writes the switch back to the component; unchecking disables the panel but leaves
            // the component's other range settings as they were.
            num.PropNumericRange.IsUse = RangeCK.Checked;
        }

        /// <summary>
        /// Index 0 is the constant editor and index 1 the variable picker. The same index is stored
        /// as MaxType, so the order of the combo items has to stay constant first, variable second.
        /// </summary>
        private void ReadMaxCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (MaxRangeCB.SelectedIndex)
            {
                case 0:
                    sF_SpinEdit1.Visible = true;
                    MaxRangeVarCB.Visible = false;
                    break;
                case 1:
                    sF_SpinEdit1.Visible = false;
                    MaxRangeVarCB.Visible = true;
                    break;
                default:
                    break;
            }

            // Visibility is switched first, so the editors still follow the choice while
            // UpdateData has _component cleared.
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            // -1, for example while the items are being rebuilt in RedrawAllContent, is stored
            // too, although the switch above leaves visibility alone for it.
            num.PropNumericRange.MaxType = MaxRangeCB.SelectedIndex;
        }

        private void ReadMinCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (MinRangeCB.SelectedIndex)
            {
                case 0:
                    sF_SpinEdit2.Visible = true;
                    MinRangeVarCB.Visible = false;
                    break;
                case 1:
                    sF_SpinEdit2.Visible = false;
                    MinRangeVarCB.Visible = true;
                    break;
                default:
                    break;
            }

            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MinType = MinRangeCB.SelectedIndex;
        }


        /// <summary>
        /// Stores both the ID and the name of the chosen variable in the component's max reference.
        /// </summary>
        private void MaxRangeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            // The ID is what UpdataData reads back into the picker on the next load.
            num.PropNumericRange.MaxVarID.ID = MaxRangeVarCB.ChoiceVarId;
            num.PropNumericRange.MaxVarID.Name = MaxRangeVarCB.ChoiceVarName;
        }

        private void MinRangeVarCB_ChoiceChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MinVarID.ID = MinRangeVarCB.ChoiceVarId;
            num.PropNumericRange.MinVarID.Name = MinRangeVarCB.ChoiceVarName;
        }

        /// <summary>
        /// Wired to sF_SpinEdit1, the max constant; sF_SpinEdit2 uses MinRangeNUD_ValueChanged for
        /// the min constant.
        /// </summary>
        private void MaxRangeNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.Max_Constant = sF_SpinEdit1.Value;
        }

        private void MinRangeNUD_ValueChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.Min_Constant = sF_SpinEdit2.Value;
        }

        /// <summary>
        /// Each of the four color handlers copies one picker's SelectColor into the matching field
        /// of MaxColorSet or MinColoSet.
        /// </summary>
        private void MaxForceCB_OnColorChange(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MaxColorSet.ForeColor = MaxForceCB.SelectColor;
        }
        private void MaxBackCB_OnColorChange(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MaxColorSet.BackColor = MaxBackCB.SelectColor;
        }
        private void MinForceCB_OnColorChange(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MinColoSet.ForeColor = MinForceCB.SelectColor;
        }
        private void MinBackCB_OnColorChange(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MinColoSet.BackColor = MinBackCB.SelectColor;
        }

        /// <summary>
        /// Stores whether the back color is treated as transparent; the chosen BackColor itself is
        /// kept as well.
        /// </summary>
        private void MaxBackTransparentCK_CheckedChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MaxColorSet.BackTransparent = MaxBackTransparentCK.Checked;
        }

        private void MinBackTransparentCK_CheckedChanged(object sender, EventArgs e)
        {
            if (_component == null)
                return;

            SF_Numeric num = _component as SF_Numeric;
            num.PropNumericRange.MinColoSet.BackTransparent = MinBackTransparentCK.Checked;
        }

        #region IRedrawAllContent 成員

        /// <summary>
        /// Reloads every caption in the UI language. The resources are expected at ResourceSpace
        /// followed by the language name, inside this control's assembly.
        /// </summary>
        public void RedrawAllContent()
        {
            IPropertyService service = (IPropertyService)ServiceManager.GetService("PropertyService");
            string culturename = ServiceManager.WorkbenchService.UiLanguage;
            // A new ResourceManager is created on every call, so a language change is picked up
            // the next time this runs.
            RM = new System.Resources.ResourceManager(ResourceSpace + culturename, this.GetType().Assembly);

            this.RangeCK.Text = RM.GetString("IsUse");
            this.RangeGB.Text = RM.GetString("RangeSet");

            this.MaxLB.Text = RM.GetString("MaxValue");
            this.MinLB.Text = RM.GetString("MinValue");

            this.MaxGB.Text = RM.GetString("Exceed");
            this.MaxBackColorLB.Text = RM.GetString("BackColor");
            this.MaxForceColorLB.Text = RM.GetString("ForceColor");
            this.MaxBackTransparentCK.Text = RM.GetString("BackTransparent");

            this.MinGB.Text = RM.GetString("Low");
            this.MinBackColorLB.Text = RM.GetString("BackColor");
            this.MinForceColorLB.Text = RM.GetString("ForceColor");
            this.MinBackTransparentCK.Text = RM.GetString("BackTransparent");
            
            // Only the two ComboBoxEdit children of RangeGB match, namely MaxRangeCB and
            // MinRangeCB. Their items are rebuilt in the same constant-then-variable order that
            // the index handlers and MaxType/MinType rely on.
            foreach (Control c in RangeGB.Controls)
            {
                if (c is ComboBoxEdit)
                {
                    ComboBoxEdit p = (ComboBoxEdit)c;
                    int Index = p.SelectedIndex;
                    p.Properties.Items.Clear();
                    p.Properties.Items.Add(RM.GetString("Constant"));
                    p.Properties.Items.Add(RM.GetString("Variable"));
                    // Restoring the index saved before Clear keeps the constant/variable choice
                    // across the language change.
                    p.SelectedIndex = Index;
                }
            }
         

        }

        #endregion

        /// <summary>
        /// Shared by both spin edits in the designer, so the same warning is shown for a bad max or
        /// min entry.
        /// </summary>
        private void sF_SpinEdit2_ParseEditorValueError(object sender, EventArgs e)
        {
            MessageBox.Show(this.FindForm(), "value is wrong", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Also attached to both spin edits; the show-popup and close-popup handlers have no
        /// effect.
        /// </summary>
        private void sF_SpinEdit1_OnShowPopup(object sender, EventArgs e)
        {
        }

        private void sF_SpinEdit1_OnClosePopup(object sender, EventArgs e)
        {
        }


    }
}
