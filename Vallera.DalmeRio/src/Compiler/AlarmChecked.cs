/*
 * Validates a project's digital and analog alarm definitions and reports each problem as an error
 * message in the workbench output pad. Checked is the entry point: it stores the output pad and
 * variable manager in fields, loads localized message templates, then walks each enabled alarm
 * list and calls the private helpers per row. The helpers read those fields, so they only work
 * after Checked has assigned them. Failures are gathered into one result rather than stopping at
 * the first, so a single run reports every faulty row.
 */
using System;
using System.Text;
using System.Resources;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
    public class AlarmChecked
    {
        /// <summary>
        /// Assigned at the start of Checked; each helper writes its error messages here.
        /// </summary>
        private IOutputPad _outputPad;
        /// <summary>
        /// Resolves tags to Variable objects; assigned in Checked before any helper runs.
        /// </summary>
        private VariableManager _vm;

        public AlarmChecked()
        {
        }

        /// <summary>
        /// Returns false after reporting one message: NotDefineText for an empty tag, NotExistText
        /// for a tag with no variable, NotSupportText for a wrong type. With OnlySupportBit true
        /// the variable must be Bit; with false it must be anything but Bit. Each template gets the
        /// row index as {0}, and NotSupportText also gets the type name as {1}.
        /// </summary>
        private bool CheckVar(Guid VarTag, int RowIndex, bool OnlySupportBit, string NotDefineText, string NotExistText, string NotSupportText)
        {
            string ss;

            if (VarTag == Guid.Empty)
            {
                ss = string.Format(NotDefineText, RowIndex);
                _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ss));
                return false;
            }

            Variable var = _vm.GetVariable(VarTag);
            if (var == null)
            {
                ss = string.Format(NotExistText, RowIndex);
                _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ss));
                return false;
            }

            if (OnlySupportBit)
            {
				if (var.Type != (int)DataTypes.Bit)
                {
                    ss = string.Format(NotSupportText, RowIndex, ((Vallera.DalmeRio.DataTypes)var.Type).ToString());
                    _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ss));
                    return false;
                }
            }
            else
            {
                if (var.Type == (int)DataTypes.Bit)
                {
                    ss = string.Format(NotSupportText, RowIndex, ((Vallera.DalmeRio.DataTypes)var.Type).ToString());
                    _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ss));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fails and reports ErrorText when a nonzero page number has no matching screen; page 0
        /// passes whatever the lookup returns.
        /// </summary>
        private bool CheckPage(IProject project, int page, string ErrorText)
        {
            BaseScreen screen = project.Screens.GetScreen(page);
            if (page != 0 && screen == null)
            {
                _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ErrorText));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Requires both variables to have the same Type value, formatting ErrorText with the row
        /// index, the first name and the second name.
        /// </summary>
        private bool CheckVarType(Guid FirstTag, Guid SecordTag, int RowIndex, string ErrorText)
        {
            string ss;

            Variable firstVar = _vm.GetVariable(FirstTag);
            Variable secondVar = _vm.GetVariable(SecordTag);

            // No message here; in Checked, the CheckVar calls that run first on the same tags
            // already report an empty or unresolved tag.
            if (firstVar == null || secondVar == null)
            {
                return false;
            }

            if (firstVar.Type != secondVar.Type)
            {
                ss = string.Format(ErrorText, RowIndex, firstVar.Name, secondVar.Name);
                _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ss));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when no check failed; each failing check has already written its own
        /// message to the output pad.
        /// </summary>
        public bool Checked(IProject project)
        {
            bool bPass = true;
            int AlarmMaxCount = 0;

            WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
            _outputPad = ws.PadViewManager.FindViewByID("OutputPad") as IOutputPad;
            PropertyService ps = ServiceManager.GetService("PropertyService") as PropertyService;

            // The resource base name is this prefix plus the UI language, so each language needs
            // its own resource set in this assembly.
            string tmpStr = "Vallera.DalmeRio.Project.DataCheck.AlarmChecked.Alarm_";
            string uiLgType = ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resources = new ResourceManager(tmpStr + uiLgType, this.GetType().Assembly);
       
            AlarmManager alarmMgr = (AlarmManager)project.GetManager("AlarmManager");
            _vm = (VariableManager)project.GetManager("VariableManager");

            // AlarmMaxCount stays 0 when the project has no HMI device, so any non-empty enabled
            // alarm list then exceeds the limit.
            HmiDevice hmidev = project.HmiDevice;
            if (hmidev != null)
            {
                AlarmMaxCount = (int)hmidev.GetProperty("AlarmMaxCount");
            }

            if (alarmMgr.AlarmParameterDefine.DigitalAlarmEnable)
            {
                DigitalAlarmDefine[] das = alarmMgr.GetDigital();
                // An over-long list is reported once and none of its rows are checked; with
                // AlarmMaxCount 64 and 65 digital alarms, only ErrorMsg18 is shown, with 64 filled
                // in.
                if (das.Length > AlarmMaxCount)
                {
                    string msg = string.Format(resources.GetString("ErrorMsg18"), AlarmMaxCount);
                    _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(msg));
                    bPass = false;
                }
                else
                {
                    // Digital rows are numbered from 1 in messages.
                    int ii = 1;
                    foreach (DigitalAlarmDefine define in das)
                    {
                        string aa, bb, cc;

                        aa = resources.GetString("ErrorMsg0");
                        bb = resources.GetString("ErrorMsg1");
                        cc = resources.GetString("ErrorMsg2");
                        // The digital alarm's trigger tag must be a Bit variable.
                        if (!CheckVar(define.Tag, ii, true, aa, bb, cc))
                        {
                            bPass = false;
                        }

                        // The row number is formatted in here because CheckPage takes no row
                        // index.
                        aa = string.Format(resources.GetString("ErrorMsg3"), ii);
                        if (!CheckPage(project, define.Page, aa))
                        {
                            bPass = false;
                        }

                        // The notify tag is checked only when notification is on, and it must also
                        // be Bit.
                        if (define.UseDetonateNotify)
                        {
                            aa = resources.GetString("ErrorMsg4");
                            bb = resources.GetString("ErrorMsg5");
                            cc = resources.GetString("ErrorMsg6");
                            if (!CheckVar(define.DetonateNotifyTag, ii, true, aa, bb, cc))
                            {
                                bPass = false;
                            }
                        }

                        ii++;
                    }
                }
            }

            if (alarmMgr.AlarmParameterDefine.AnalogyAlarmEnable)
            {
                AnalogyAlarmDefine[] aas = alarmMgr.GetAnalogy();
                if (aas.Length > AlarmMaxCount)
                {
                    string msg = string.Format(resources.GetString("ErrorMsg19"), AlarmMaxCount);
                    _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(msg));
                    bPass = false;
                }
                else
                {
                    // Analog rows are numbered from 0 in messages.
                    int ii = 0;
                    foreach (AnalogyAlarmDefine define in aas)
                    {
                        string aa, bb, cc;
                        aa = resources.GetString("ErrorMsg7");
                        bb = resources.GetString("ErrorMsg8");
                        cc = resources.GetString("ErrorMsg9");
                        // The analog alarm's tag must be a non-Bit variable.
                        if (!CheckVar(define.Tag, ii, false, aa, bb, cc))
                        {
                            bPass = false;
                        }

                        // When Compare.Format is 1 the comparison refers to a variable, which must
                        // exist, be non-Bit and have exactly the same type as the alarm's tag.
                        if (define.Compare.Format == 1)
                        {
                            aa = resources.GetString("ErrorMsg10");
                            bb = resources.GetString("ErrorMsg11");
                            cc = resources.GetString("ErrorMsg12");
                            if (!CheckVar(define.Compare.Variable, ii, false, aa, bb, cc))
                            {
                                bPass = false;
                            }

                            aa = resources.GetString("ErrorMsg13");
                            if (!CheckVarType(define.Tag, define.Compare.Variable, ii, aa))
                            {
                                bPass = false;
                            }

                        }

                        aa = string.Format(resources.GetString("ErrorMsg14"), ii);
                        if (!CheckPage(project, define.Page, aa))
                        {
                            bPass = false;
                        }

                        // The notify tag must be Bit here too, although the analog alarm's own tag
                        // must not be.
                        if (define.UseDetonateNotify)
                        {
                            aa = resources.GetString("ErrorMsg15");
                            bb = resources.GetString("ErrorMsg16");
                            cc = resources.GetString("ErrorMsg17");
                            if (!CheckVar(define.DetonateNotifyTag, ii, true, aa, bb, cc))
                            {
                                bPass = false;
                            }
                        }

                        ii++;
                    }
                }
            }

            // True when both lists are disabled or every check passed.
            return bPass;
        }
    }
}
