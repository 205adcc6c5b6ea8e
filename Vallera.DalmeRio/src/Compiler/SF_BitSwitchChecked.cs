/*
 * Validates an SF_BitSwitch and reports each problem as a ComponentErrorMessage in the output pad.
 * Checked runs the base checks, then the read variable, then the write variable, then the
 * MouseDown and MouseUp macros. It does not stop at the first failure, so one call lists every
 * problem, and it returns true only when no check failed. The check also changes the component: an
 * empty write tag is set to the read tag's ID.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_BitSwitchChecked : SF_ComponentChecked
    {
        /// <summary>
        /// These fields are filled anew at the start of each Checked call and are only used within
        /// that call.
        /// </summary>
        private WorkbenchService _ws;                               // Service : 工作平台服務
        private IOutputPad _outputPad;                              // 取得輸出欄標簽 :  工作平台服務
        private SF_BitSwitch _component;
        private ResourceManager _RM;                                // Resource : 資源管理員

        //===============================================================
        //=											=
        //=		SF_BitSwitch Checked			    	=
        //=											=
        //===============================================================
        public SF_BitSwitchChecked()
        {
        }

        //===============================================================
        //=											=
        //=	 SwitchButton Checked (檢查元件是否正確)			=
        //=											=
        //===============================================================
        public override bool Checked(IProject project, BaseComponent source)
        {
            // Starts true and is only ever cleared, so any single failed check makes the result
            // false.
            bool allGoodFlag = true;

            // for 以委派設定取得 server 端的屬性服務
            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            _ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");                                  // 取得服務 - 工作平台
            _outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");                  // 取得輸出欄
            // source must be an SF_BitSwitch; for any other type the as-cast gives null and the
            // first use of _component throws NullReferenceException.
            _component = source as SF_BitSwitch;
            VariableManager varManager = (VariableManager)project.GetManager("VariableManager"); 	// 取得Project中變數管理員
            // 取得多語系資源檔
            string lang = ServiceManager.WorkbenchService.UiLanguage;
            // The resource base name ends with the UI language, so each language needs its own
            // Checked_ resource in this assembly holding Msg1 to Msg6.
            _RM = new ResourceManager("Vallera.DalmeRio.Component.SF_BitSwitch.Resource.Checked_" + lang,
                                                         this.GetType().Assembly);

            // 檢查 SF_BasicComponent
            if (!base.Checked(project, source))
            {
                allGoodFlag = false;
            }

            // 檢查屬性欄位
            Variable usedVar = varManager.GetVariable(_component.PropReadTag.ID);
            // A read tag whose ID matches no project variable is reported with Msg1; an
            // Array-typed variable is reported with Msg4 and the type name.
            if (usedVar == null)
            {
                string msg = string.Format(_RM.GetString("Msg1"), _component.Name);
                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                allGoodFlag = false;
            }
            else
            {
                // 不指定變數 or 指定的變數不能為複數陣列，否則為不合法運算元
                if (usedVar.Type == (int)DataTypes.Array)
                {
                    string msg = string.Format(_RM.GetString("Msg4"), _component.Name, (DataTypes)usedVar.Type);
                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    allGoodFlag = false;
                }
            }

            // An unset write tag (Guid.Empty) defaults to the read tag, and this assignment stays
            // on the component after the check. In that case the write check repeats the read
            // check's outcome, so a missing read variable yields both Msg1 and Msg2.
            if (_component.PropWriteTag.ID == Guid.Empty)
            {
                _component.PropWriteTag.ID = _component.PropReadTag.ID;
            }

            usedVar = varManager.GetVariable(_component.PropWriteTag.ID);
            if (usedVar == null)
            {
                string msg = string.Format(_RM.GetString("Msg2"), _component.Name);
                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                allGoodFlag = false;
            }
            else
            {
                // 不指定變數 or 指定的變數不能為複數陣列，否則為不合法運算元
                if (usedVar.Type == (int)DataTypes.Array)
                {
                    string msg = string.Format(_RM.GetString("Msg3"), _component.Name, (DataTypes)usedVar.Type);
                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    allGoodFlag = false;
                }
            }

            // Each event whose CheckMacro result is false is reported on its own, Msg6 for
            // MouseDown and Msg5 for MouseUp.
            if (!CheckMacro(project, _component, "MouseDown"))
            {
                string msg = string.Format(_RM.GetString("Msg6"), _component.Name);
                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                allGoodFlag = false;
            }

            if (!CheckMacro(project, _component, "MouseUp"))
            {
                string msg = string.Format(_RM.GetString("Msg5"), _component.Name);  // "{0}元件 無選 MouseUp 事件巨集!"
                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                allGoodFlag = false;
            }

            return allGoodFlag;
        }
    }
}
