/*
 * Validates an SF_StatePicture before compiling and writes one localized error to the output pad
 * for each problem found. The base component check runs first, then the read tag's variable must
 * exist and must not be a string, and then every state range must fit the selected state format.
 * Checks keep going after a failure, so all problems are reported in one pass, and the overall
 * result is false if any check failed.
 */
using System;
using System.Text;
using System.Resources;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_StatePictureChecked : SF_ComponentChecked
    {
        private WorkbenchService _ws;
        private IOutputPad _outputPad;
        private SF_StatePicture _component;
        /// <summary>
        /// Messages are loaded per call from a resource set named after the current UI language,
        /// such as "...Checked_" plus the language code.
        /// </summary>
        private ResourceManager _RM;

        public SF_StatePictureChecked()
        {
        }

        /// <summary>
        /// Checked fills the _RM, _outputPad and _component fields that StateCheck then reads, so
        /// StateCheck must only run after these assignments.
        /// </summary>
        public override bool Checked(IProject project, BaseComponent source)
        {
            IPropertyService propService = (IPropertyService)
            ServiceManager.GetService("PropertyService");
            string language = ServiceManager.WorkbenchService.UiLanguage;
            _RM = new System.Resources.ResourceManager("Vallera.DalmeRio.Component.SF_StatePicture.Resource.Checked_" + language, GetType().Assembly);

            bool ret = true;
            _ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            _outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
            _component = source as SF_StatePicture;
            VariableManager vmanger = (VariableManager)project.GetManager("VariableManager");

            // A failed base check does not return early, so the variable and state checks still
            // add their own messages.
            if (!base.Checked(project, source))
            {
                ret = false; 
            }
            // The read tag's ID is looked up in the project's variable manager; a null result
            // means the tag does not name an existing variable.
            Variable var = vmanger.GetVariable(_component.PropReadTag.ID);
            
            if (var == null)
            {
                string str = string.Format(_RM.GetString("Msg2"), _component.Name);
                _outputPad.Message(new ComponentErrorMessage(str, project, source.GetScreen(), source));
                ret = false;
            }
            else if(var.Type == (int)DataTypes.String)
            {
                string str = string.Format(_RM.GetString("Msg5"), _component.Name, ((DataTypes)var.Type).ToString());
                _outputPad.Message(new ComponentErrorMessage(str, project, source.GetScreen(), source));
                ret = false;
            }
            if(!StateCheck(project, source))
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Checks each state item's MinValue and MaxValue against the allowed range of the state
        /// format. Boolean allows 0 to 1, BitIndex allows 0 to 31, and Value allows 0 to
        /// int.MaxValue. Any other format keeps the range 0 to 0.
        /// </summary>
        private bool StateCheck(IProject project, BaseComponent source)
        {
            int maxValue = 0;
            int minValue = 0;
            bool ret = true;

            switch (_component.PropState.StateFormat)
            {
                case Property.StateFormats.Boolean:
                    maxValue = 1;
                    minValue = 0;
                    break;
                case Property.StateFormats.BitIndex:
                    maxValue = 31;
                    minValue = 0;
                    break;
                case Property.StateFormats.Value:
                    maxValue = int.MaxValue;
                    minValue = 0;
                    break;
            }

            foreach (Property.Prop_StateItem_2 item in _component.PropState.States)
            {
                // For example, a BitIndex item with MinValue 5 and MaxValue 40 fails here because
                // 40 is above 31, and the message reports the range 0 to 31.
                if ((item.MaxValue > maxValue) || (item.MaxValue < minValue) || (item.MinValue > maxValue) || (item.MinValue < minValue))
                {
                    string str = string.Format(_RM.GetString("Msg3"), _component.Name, minValue, maxValue);
                    _outputPad.Message(new ComponentErrorMessage(str, project, source.GetScreen(), source));
                    ret = false;
                }
                // This test is separate from the range test, so one item can produce both
                // messages, for example MinValue 40 and MaxValue 5 under BitIndex.
                if (item.MaxValue < item.MinValue)
                {
                    string str = string.Format(_RM.GetString("Msg4"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(str, project, source.GetScreen(), source));
                    ret = false;
                }
            }
            return ret;
        }
    }
}
