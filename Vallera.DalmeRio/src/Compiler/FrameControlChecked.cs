/*
 * Validates a project's frame control settings and writes any problem to the workbench output pad.
 * Checked assigns the output pad and variable manager fields and loads localized messages before
 * it calls CheckTag, which depends on both fields. The read tag is checked only when monitoring is
 * enabled, and the write tag only when notification is enabled.
 */
using System;
using System.Text;
using System.Resources;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
    public class FrameControlChecked
    {
        /// <summary>
        /// Assigned in Checked; CheckTag reports through it.
        /// </summary>
        private IOutputPad _outputPad;
        private VariableManager _vm;

        public FrameControlChecked()
        {
        }

        /// <summary>
        /// Returns false after reporting ErrorMsg1 for an empty tag, ErrorMsg2 for a tag with no
        /// variable, and ErrorMsg3 for a type outside the accepted set. The messages are shown as
        /// given, with no formatting.
        /// </summary>
        private bool CheckTag(Guid tagID, string ErrorMsg1, string ErrorMsg2, string ErrorMsg3)
        {
            if (tagID == Guid.Empty)
            {
                _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ErrorMsg1));
                return false;
            }

            Variable var = _vm.GetVariable(tagID);
            if (var == null)
            {
                _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ErrorMsg2));
                return false;
            }

            // Accepted types are Int and Long, each either plain or combined with the Array flag;
            // Bit and every other type are rejected.
            if (var.Type != (int)DataTypes.Int &&    //整数部分不确定小数点位置
                var.Type != (int)(DataTypes.Array | DataTypes.Int) &&
                var.Type != (int)DataTypes.Long &&    //整数部分不确定小数点位置
                var.Type != (int)(DataTypes.Array | DataTypes.Long))
            {
                _outputPad.Message(new Vallera.DalmeRio.ErrorMessage(ErrorMsg3));
                return false;
            }

            return true;
        }

        public bool Checked(IProject Project)
        {
            bool bPass = true;

            WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
            _outputPad = ws.PadViewManager.FindViewByID("OutputPad") as IOutputPad;
            PropertyService ps = ServiceManager.GetService("PropertyService") as PropertyService;

            // Messages come from a resource set named by this prefix plus the current UI language.
            string tmpStr = "Vallera.DalmeRio.Project.DataCheck.FrameControlChecked.FrameControl_";
            string uiLgType = ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager resources = new ResourceManager(tmpStr + uiLgType, this.GetType().Assembly);

            FrameControlManager frameCtlMgr = (FrameControlManager)Project.GetManager("FrameControlManager");
            _vm = (VariableManager)Project.GetManager("VariableManager");

            // When monitoring is enabled, ReadTag is checked with messages 1 to 3.
            if (frameCtlMgr.FrameStructure.Enable_Monitor)
            {
                string ss1 = resources.GetString("ErrorMsg1");
                string ss2 = resources.GetString("ErrorMsg2");
                string ss3 = resources.GetString("ErrorMsg3");
                if (!CheckTag(frameCtlMgr.FrameStructure.ReadTag, ss1, ss2, ss3))
                {
                    bPass = false;
                }
            }

            // When notification is enabled, WriteTag is checked with messages 4 to 6; the two
            // checks are independent, so both can report.
            if (frameCtlMgr.FrameStructure.Enable_Notify)
            {
                string ss1 = resources.GetString("ErrorMsg4");
                string ss2 = resources.GetString("ErrorMsg5");
                string ss3 = resources.GetString("ErrorMsg6");
                if (!CheckTag(frameCtlMgr.FrameStructure.WriteTag, ss1, ss2, ss3))
                {
                    bPass = false;
                }
            }

            // True when neither feature is enabled or every enabled tag passed.
            return bPass;
        }
    }
}
