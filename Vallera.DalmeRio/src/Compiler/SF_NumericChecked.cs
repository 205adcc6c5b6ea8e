/*
 * Checks a numeric component before compiling and sends each problem to the output pad as a
 * component error. Checked chooses the tags to check from the operate mode: read, write or both.
 * For each tag, CheckVarID confirms that the tag is set, resolves to a project variable and is not
 * a String, and it returns that variable's type number through a ref argument. CheckRangeVar and
 * CheckTypeNo compare those type numbers with the range-limit variables. Checked fills the shared
 * fields first, so the helpers only work after it has run.
 */
using System;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_NumericChecked : SF_ComponentChecked
    {
        /// <summary>
        /// Checked appends the current UI language to this base name, so each UI language needs its
        /// own message resource with this name plus the language suffix.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_Numeric.Resource.Check";
        /// <summary>
        /// These four fields are set at the start of every Checked call and are read by CheckVarID,
        /// CheckRangeVar and CheckTypeNo, so those helpers depend on Checked having run first.
        /// </summary>
        private ResourceManager _RM;
        private IOutputPad _outputPad;
        private SF_Numeric _component;
        private VariableManager _vm;

        public SF_NumericChecked()
        {
        }

        /// <summary>
        /// Returns true only when no check failed. Most failures just clear the flag so later
        /// checks still report. A missing or Float notify tag returns false at once.
        /// </summary>
        public override bool Checked(IProject project, BaseComponent source)
        {
            bool bCheckSucceeded = true;
            IPropertyService _propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string ResorceSpaceLang = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;

            // A new ResourceManager is built from this assembly on every call, so a change of UI
            // language takes effect at the next check.
            _RM = new ResourceManager(ResorceSpaceLang, this.GetType().Assembly);

            WorkbenchService w = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            // All messages from this class and its helpers go to the pad found here by its
            // "OutputPad" ID.
            _outputPad = (IOutputPad)w.PadViewManager.FindViewByID("OutputPad");
            // The "as" cast gives null for any other component type. That case is reported with
            // CheckText0, and checking continues.
            _component = source as SF_Numeric;
            _vm = (VariableManager)project.GetManager("VariableManager");

            string sCheckMessage;

            if (_component == null)
            {
                sCheckMessage = _RM.GetString("CheckText0");
                _outputPad.Message(new ComponentErrorMessage(sCheckMessage, project, source.GetScreen(), source));
                bCheckSucceeded = false;
            }

            // The base class checks always run, and their result is only folded into the flag.
            if (!base.Checked(project, source))
            {
                bCheckSucceeded = false;
            }

            // Each mode uses its own message keys: 1/5/9 for a read tag, 2/6/10 for a write tag,
            // and 13/14 or 15/16 for range type mismatches.
            switch (_component.PropNumeric.TypeChoice)
            {
                case NumericOperateMode.Read:
                    {
                        string sEmptyText = _RM.GetString("CheckText1");
                        string sNotExistText = _RM.GetString("CheckText5");
                        string sNotSupportText = _RM.GetString("CheckText9");
                        // CheckVarID overwrites this with the variable's type number, or -1 when
                        // the tag is empty or unknown. A String tag still reports its type number
                        // here.
                        int iNumericTypeNo = 0;

                        if (!CheckVarID(project, source, _component.PropReadTag.ID, sEmptyText, sNotExistText, sNotSupportText,ref iNumericTypeNo))
                        {
                            bCheckSucceeded = false;
                        }

                        // -1 means no variable was found, so there is no type to compare the range
                        // limits against.
                        if (iNumericTypeNo != -1)
                        {
                            if (_component.PropNumericRange.IsUse)
                            {
                                sEmptyText = _RM.GetString("CheckText13");
                                sNotExistText = _RM.GetString("CheckText14");

                                // The read tag's type is the reference: every range-limit variable
                                // must have this same type number.
                                if (!CheckRangeVar(project, source, iNumericTypeNo, sEmptyText, sNotExistText))
                                {
                                    bCheckSucceeded = false;
                                }
                            }
                        }
                    }
                    break;
                // Mirrors the Read case, but uses the write tag and the write-side message keys.
                case NumericOperateMode.Write:
                    {
                        string sEmptyText = _RM.GetString("CheckText2");
                        string sNotExistText = _RM.GetString("CheckText6");
                        string sNotSupportText = _RM.GetString("CheckText10");
                        int iNumericTypeNo = 0;

                        if (!CheckVarID(project, source, _component.PropWriteTag.ID, sEmptyText, sNotExistText, sNotSupportText,ref iNumericTypeNo))
                        {
                            bCheckSucceeded = false;
                        }

                        if (iNumericTypeNo != -1)
                        {
                            if (_component.PropNumericRange.IsUse)
                            {
                                sEmptyText = _RM.GetString("CheckText15");
                                sNotExistText = _RM.GetString("CheckText16");

                                if (!CheckRangeVar(project, source, iNumericTypeNo, sEmptyText, sNotExistText))
                                {
                                    bCheckSucceeded = false;
                                }
                            }
                        }
                    }
                    break;
                // ReadWrite distinguishes three layouts: only the write tag set, only the read tag
                // set, or both (or neither) set.
                case NumericOperateMode.ReadWrite:
                    {
                        int iReadVarNumericTypeNo = 0;
                        int iWriteVarNumericTypeNo = 0;

                        string sEmptyText;
                        string sNotExistText;
                        string sNotSupportText;

                        // MinText and MaxText carry the mismatch messages handed on to
                        // CheckRangeVar. The branch below that ran decides which pair is used.
                        string MinText = null;
                        string MaxText = null;

                        //SF_Numeric 在OperateMode是 ReadWrite，但是將其中一個Tag設為 Empty 時 檢查不出這個Numeric Button 有缺少
                        if ((_component.PropReadTag.ID == Guid.Empty) && (_component.PropWriteTag.ID != Guid.Empty))
                        {
                            // Only the write tag is set. The empty read tag is not reported, and
                            // the write tag's type stands in for both sides, so the read/write
                            // type comparison below passes.
                            sEmptyText = _RM.GetString("CheckText2");
                            sNotExistText = _RM.GetString("CheckText6");
                            sNotSupportText = _RM.GetString("CheckText10");

                            if (!CheckVarID(project, source, _component.PropWriteTag.ID, sEmptyText, sNotExistText, sNotSupportText,ref iWriteVarNumericTypeNo))
                            {
                                bCheckSucceeded = false;
                            }

                            if (iWriteVarNumericTypeNo != -1)
                            {
                                // Copying the type makes iReadVarNumericTypeNo usable as the
                                // reference for CheckRangeVar.
                                iReadVarNumericTypeNo = iWriteVarNumericTypeNo;

                                MinText = _RM.GetString("CheckText15");
                                MaxText = _RM.GetString("CheckText16");
                            }
                            else
                            {
                                // This break leaves the switch, so the range and notify-tag checks
                                // are skipped. The constant-range, macro and keyboard checks after
                                // the switch still run.
                                break;
                            }
                        }
                        else if(_component.PropReadTag.ID != Guid.Empty && _component.PropWriteTag.ID==Guid.Empty)
                        {
                            // Only the read tag is set, so the mirror image of the write-only case
                            // applies: the read type stands in for both sides.
                            sEmptyText = _RM.GetString("CheckText1");
                            sNotExistText = _RM.GetString("CheckText5");
                            sNotSupportText = _RM.GetString("CheckText9");

                            if (!CheckVarID(project, source, _component.PropReadTag.ID, sEmptyText, sNotExistText, sNotSupportText,ref iReadVarNumericTypeNo))
                            {
                                bCheckSucceeded = false;
                            }

                            if (iReadVarNumericTypeNo != -1)
                            {
                                iWriteVarNumericTypeNo = iReadVarNumericTypeNo;

                                MinText = _RM.GetString("CheckText13");
                                MaxText = _RM.GetString("CheckText14");
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Both tags are checked. If both are empty, two empty-tag messages are
                            // reported.
                            sEmptyText = _RM.GetString("CheckText1");
                            sNotExistText = _RM.GetString("CheckText5");
                            sNotSupportText = _RM.GetString("CheckText9");

                            if (!CheckVarID(project, source, _component.PropReadTag.ID, sEmptyText, sNotExistText, sNotSupportText,ref iReadVarNumericTypeNo))
                            {
                                bCheckSucceeded = false;
                            }

                            sEmptyText = _RM.GetString("CheckText2");
                            sNotExistText = _RM.GetString("CheckText6");
                            sNotSupportText = _RM.GetString("CheckText10");

                            if (!CheckVarID(project, source, _component.PropWriteTag.ID, sEmptyText, sNotExistText, sNotSupportText, ref iWriteVarNumericTypeNo))
                            {
                                bCheckSucceeded = false;
                            }

                            // The branch is left only when neither tag resolved. If exactly one
                            // resolved, the other stays -1, and CheckTypeNo below reports a
                            // mismatch when a range is in use.
                            if ((iReadVarNumericTypeNo == -1) && (iWriteVarNumericTypeNo == -1))
                            {
                                break;
                            }
                            else
                            {
                                MinText = _RM.GetString("CheckText15");
                                MaxText = _RM.GetString("CheckText16");
                            }
                        }

                        // CheckText17 is the message for a read/write type mismatch.
                        sEmptyText = _RM.GetString("CheckText17");

                        if (_component.PropNumericRange.IsUse)
                        {
                            // The read and write types must match before the range limits are
                            // compared. A mismatch ends the case and also skips the notify-tag
                            // check.
                            if (!CheckTypeNo(project, source, iReadVarNumericTypeNo, iWriteVarNumericTypeNo, sEmptyText))
                            {
                                bCheckSucceeded = false;
                                break;
                            }

                            // The read type is the reference here; it equals the write type
                            // because the check above passed.
                            if (!CheckRangeVar(project, source, iReadVarNumericTypeNo, MinText, MaxText))
                            {
                                bCheckSucceeded = false;
                            }
                        }

                        // The notify tag is optional; Guid.Empty means none is set.
                        if (_component.PropNotifyTag.ID != Guid.Empty)
                        {
                            Variable notifyVar = _vm.GetVariable(_component.PropNotifyTag.ID);

                            if (notifyVar == null)
                            {
                                string sError = string.Format(_RM.GetString("CheckText20"), _component.Name);
                                _outputPad.Message(new ComponentErrorMessage(sError, project, source.GetScreen(), source));
                                // Returns at once, so the constant-range, Setting macro and
                                // keyboard checks are not run.
                                return false;
                            }

                            // A Float variable is rejected for the notify tag.
                            if (notifyVar.Type == (int)DataTypes.Float)
                            {
                                string sError = string.Format(_RM.GetString("CheckText19"), _component.Name, ((SupportDataTypes)notifyVar.Type).ToString());
                                _outputPad.Message(new ComponentErrorMessage(sError, project, source.GetScreen(), source));
                                return false;
                            }
                        }
                    }
                    break;
            }

            // Constants are compared only when both limits are constants (type 0). Equal values
            // pass: Min 10 and Max 10 is accepted, while Min 10 and Max 5 is reported.
            if ((_component.PropNumericRange.MaxType == 0) && (_component.PropNumericRange.MinType == 0))
            {
                if (_component.PropNumericRange.Max_Constant < _component.PropNumericRange.Min_Constant)
                {
                    sCheckMessage = string.Format(_RM.GetString("CheckText22"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(sCheckMessage, project, source.GetScreen(), source));
                    bCheckSucceeded = false;
                }
            }

            //Setting
            if (!this.CheckMacro(project, _component, "Setting"))
            {
                // Reached when CheckMacro rejects the component's "Setting" macro. The message is
                // attached to the component itself.
                string sError = string.Format(_RM.GetString("CheckText21"), _component.Name);
                _outputPad.Message(new ComponentErrorMessage(sError, project, source.GetScreen(), _component));
                bCheckSucceeded = false;
            }

            // A keyboard opened as a window must name an existing screen of type Dialog. A missing
            // screen and a non-dialog screen give different messages.
            if (_component.PropKeyboard.Action == KeyboardAction.Window)
            {
                BaseScreen sc = project.Screens.GetScreen(_component.PropKeyboard.ScreenNo);

                if (sc == null)
                {
                    string sError = string.Format(_RM.GetString("CheckText23"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(sError, project, source.GetScreen(), _component));
                    bCheckSucceeded = false;
                }
                //keyboard
                else if (sc.ScreenType != ScreenTypes.Dialog)
                {
                    string sError = string.Format(_RM.GetString("CheckText24"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(sError, project, source.GetScreen(), _component));
                    bCheckSucceeded = false;
                }
            }

            return bCheckSucceeded;
        }

        /// <summary>
        /// 檢查VariableId
        /// </summary>
        /// <param name="project">整個檢查的Project</param>
        /// <param name="source">檢查的Component</param>
        /// <param name="EmptyText">當Tag欄位沒填值時的Checking Error訊息</param>
        /// <param name="NotExistText">當所選Tag不存在於Projcet裡時的Checking Error訊息</param>
        /// <param name="NotSupportText">當所選Tag型態為String型態時的Checking Error訊息</param>

        bool CheckVarID(IProject project, BaseComponent source, Guid index, string EmptyText, string NotExistText, string NotSupportText,ref int TypeNo)
        {
            string message;
            // TypeNo is reset to -1 first, so callers see -1 for an empty or unknown tag whatever
            // value they passed in.
            TypeNo = -1;

            if (index == Guid.Empty)
            {
                // Every message is formatted with the component name as argument {0}.
                message = string.Format(EmptyText, _component.Name);
                _outputPad.Message(new ComponentErrorMessage(message, project, source.GetScreen(), source));
                return false;
            }

            Variable v = _vm.GetVariable(index);
            if (v == null)
            {
                message = string.Format(NotExistText, _component.Name);
                _outputPad.Message(new ComponentErrorMessage(message, project, source.GetScreen(), source));
                return false;
            }

            // The type is stored before the String test. A String tag therefore fails this check,
            // but the caller still receives its real type number.
            TypeNo = v.Type;
            if (v.Type == (int)DataTypes.String)
            {
                // Argument {1} is the variable type's name, taken from the SupportDataTypes enum.
                message = string.Format(NotSupportText, _component.Name, ((SupportDataTypes)v.Type).ToString());
                _outputPad.Message(new ComponentErrorMessage(message, project, source.GetScreen(), source));
                return false;
            }

            return true;
        }

        /// <summary>
        /// 檢查是否為Number
        /// </summary>

        bool CheckRangeVar(IProject project, BaseComponent source, int CompareTypeNo, string MaxErrorText, string MinErrorText)
        {
            // Checks the range limits according to MaxType and MinType. A value of 1 means the
            // limit comes from a variable (MaxVarID/MinVarID), which is checked and then
            // type-compared with CompareTypeNo. With both types at 0, or any other combination,
            // nothing is checked and true is returned.
            bool bResult = true;

            string EmptyText = null;
            string NotExistText = null;
            string NotSupportText = null;

            // When both limits are variables, each is validated on its own first, so an empty or
            // unknown limit is reported separately from any type mismatch.
            if ((_component.PropNumericRange.MaxType == 1) && (_component.PropNumericRange.MinType == 1))
            {
                EmptyText = _RM.GetString("CheckText3");
                NotExistText = _RM.GetString("CheckText7");
                NotSupportText = _RM.GetString("CheckText11");
                int MeaxVarTypeNo = 0;

                if (!CheckVarID(project, source, _component.PropNumericRange.MaxVarID.ID, EmptyText, NotExistText, NotSupportText,ref MeaxVarTypeNo))
                {
                    bResult = false;
                }

                EmptyText = _RM.GetString("CheckText4");
                NotExistText = _RM.GetString("CheckText8");
                NotSupportText = _RM.GetString("CheckText12");
                int MinVarTypeNo = 0;

                if (!CheckVarID(project, source, _component.PropNumericRange.MinVarID.ID, EmptyText, NotExistText, NotSupportText, ref MinVarTypeNo))
                {
                    bResult = false;
                }

                // With both limits resolved, each limit is compared with the reference, and the
                // two limits are compared with each other. For example, with reference A, Max A
                // and Min B, the Min message and the Max/Min message (CheckText18) are both
                // issued.
                if ((MeaxVarTypeNo != -1) && (MinVarTypeNo != -1))
                {
                    if (CompareTypeNo != MeaxVarTypeNo)
                    {
                        EmptyText = MaxErrorText;

                        if (!CheckTypeNo(project, source, CompareTypeNo, MeaxVarTypeNo, EmptyText))
                        {
                            bResult = false;
                        }
                    }

                    if (CompareTypeNo != MinVarTypeNo)
                    {
                        EmptyText = MinErrorText;

                        if (!CheckTypeNo(project, source, CompareTypeNo, MinVarTypeNo, EmptyText))
                        {
                            bResult = false;
                        }
                    }

                    if (MeaxVarTypeNo != MinVarTypeNo)
                    {
                        EmptyText = _RM.GetString("CheckText18");

                        if (!CheckTypeNo(project, source, MeaxVarTypeNo, MinVarTypeNo, EmptyText))
                        {
                            bResult = false;
                        }
                    }
                }
                else if ((MeaxVarTypeNo == -1) && (MinVarTypeNo != -1))
                {
                    // Only one limit resolved, so only that limit is compared with the reference
                    // type.
                    EmptyText = MinErrorText;

                    if (!CheckTypeNo(project, source, CompareTypeNo, MinVarTypeNo, EmptyText))
                    {
                        bResult = false;
                    }
                }
                else if ((MeaxVarTypeNo != -1) && (MinVarTypeNo == -1))
                {
                    EmptyText = MaxErrorText;

                    if (!CheckTypeNo(project, source, CompareTypeNo, MeaxVarTypeNo, EmptyText))
                    {
                        bResult = false;
                    }
                }
            }
            else if ((_component.PropNumericRange.MaxType == 1) && (_component.PropNumericRange.MinType == 0))
            {
                // Only the maximum is a variable; the constant minimum needs no type check.
                EmptyText = _RM.GetString("CheckText3");
                NotExistText = _RM.GetString("CheckText7");
                NotSupportText = _RM.GetString("CheckText11");
                int MaxVarTypeNo =0 ;

                if (!CheckVarID(project, source, _component.PropNumericRange.MaxVarID.ID, EmptyText, NotExistText, NotSupportText,ref MaxVarTypeNo))
                {
                    bResult = false;
                }

                if (MaxVarTypeNo != -1)
                {
                    EmptyText = MaxErrorText;

                    if (!CheckTypeNo(project, source, CompareTypeNo, MaxVarTypeNo, EmptyText))
                    {
                        bResult = false;
                    }
                }
            }
            else if ((_component.PropNumericRange.MaxType == 0) && (_component.PropNumericRange.MinType == 1))
            {
                // Only the minimum is a variable; the constant maximum needs no type check.
                EmptyText = _RM.GetString("CheckText4");
                NotExistText = _RM.GetString("CheckText8");
                NotSupportText = _RM.GetString("CheckText12");
                int MinVarTypeNo = 0;

                if (!CheckVarID(project, source, _component.PropNumericRange.MinVarID.ID, EmptyText, NotExistText, NotSupportText, ref MinVarTypeNo))
                {
                    bResult = false;
                }

                if (MinVarTypeNo != -1)
                {
                    EmptyText = MinErrorText;

                    if (!CheckTypeNo(project, source, CompareTypeNo, MinVarTypeNo, EmptyText))
                    {
                        bResult = false;
                    }
                }
            }


            return bResult;
        }

        /// <summary>
        /// 檢查兩個TypeNo是否一致
        /// </summary>
        bool CheckTypeNo(IProject project, BaseComponent source, int FirstTypeNo, int SecoundTypeNo, string ErrorMessage)
        {
            // A -1 from an unresolved tag never equals a real type number, so comparing it with
            // one reports a mismatch.
            if (FirstTypeNo != SecoundTypeNo)
            {
                string message = string.Format(ErrorMessage, _component.Name);
                _outputPad.Message(new ComponentErrorMessage(message, project, source.GetScreen(), source));
                return false;
            }
            return true;
        }
    }

}
