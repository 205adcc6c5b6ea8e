/*
 * Validates a multistage switch component before compilation, writes each problem to the workbench
 * output pad as a ComponentErrorMessage, and returns false if any check failed. Checked loads the
 * output pad, the component and a ResourceManager for the current UI language into fields. It then
 * runs the base checks, the read and write tag checks, StateCheck and two macro checks. StateCheck
 * reads the fields that Checked sets, so it can only run inside Checked. Every check runs even
 * after an earlier one fails, so one call can report several errors.
 */
using System;
using System.Text;
using System.Resources;
// --------------- Must Define This----------------------------------------------------------
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio;
//-------------------------------------------------------------------------------------------

namespace Vallera.DalmeRio.Compiler
{
    /// <summary>
    /// Please do not change the class name!
    /// </summary>
    public class SF_MultistageSwitchChecked : SF_ComponentChecked
    {
        // Workbench Object
        WorkbenchService _ws;
        /// <summary>
        /// These fields are set again on every Checked call and read by StateCheck, so they only
        /// hold meaningful values while a check is running.
        /// </summary>
        IOutputPad _outputPad;
        SF_MultistageSwitch _component; 

        //----- Localization 
        private ResourceManager _RM;
        
        /// <summary>
        /// Constructor
        /// Please do not remove.
        /// </summary>
        public SF_MultistageSwitchChecked()
            : base()
        {

        }
       
        /// <summary>
        /// Check method
        /// </summary>
        /// <param name="project">used to get variable, querying project.GetManager("VariableManager")</param>
        /// <param name="source">component object to check</param>
        /// <returns></returns>
        public override bool Checked(IProject project, BaseComponent source)
        {
            // result starts true and is only ever set to false, so the method returns true only
            // when every check below passes.
            bool result = true;
            // ---- Step1. source

            IPropertyService service = (IPropertyService)ServiceManager.GetService("PropertyService");

            // output Host

            _ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            _outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
           
            // Take source to my component
            //-------------------------------------------------------------------------------------------
            _component = source as SF_MultistageSwitch;
            //-------------------------------------------------------------------------------------------

            VariableManager variablemgr = (VariableManager)project.GetManager("VariableManager");

            // ---  Localization setting -----------------------
            string language = ServiceManager.WorkbenchService.UiLanguage;

            // The resource base name ends with the UI language string, so the message texts Msg1
            // to Msg6 come from a resource set for that language in this assembly.
            _RM = new ResourceManager("Vallera.DalmeRio.Component.SF_MultistageSwitch.Resource.Checked_" + language, this.GetType().Assembly);
            //--------------------------------------------------

            if (!base.Checked(project, source))
            {
                result = false;
            }
            
            Variable v;

            #region "1.Check PropReadTag"
			// The read tag must resolve to a project variable; if it does not, Msg1 is reported
			// with the component name.
			v = variablemgr.GetVariable(_component.PropReadTag.ID);
			
    		if (v == null)
    		{
                string msg = string.Format(_RM.GetString("Msg1"), _component.Name);

                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                result = false;
   			}
			else
			{
				// Bit and String variables are rejected for the read tag, and the data type name
				// is passed to Msg4 as its second argument.
				if (v.Type == (int)DataTypes.Bit || v.Type == (int)DataTypes.String)
				{
                    string msg = string.Format(_RM.GetString("Msg4"), _component.Name, ((DataTypes)v.Type).ToString());

                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    result = false;
				}
            }
            #endregion

            #region "2.Check PropWriteTag"
            // An unset write tag (Guid.Empty) is filled with the read tag's ID. This changes the
            // component itself, so a switch with no write tag writes to the variable it reads, and
            // the checks below then test that same variable.
            if (_component.PropWriteTag.ID == Guid.Empty)
            {
                _component.PropWriteTag.ID = _component.PropReadTag.ID;
            }
			
			v = variablemgr.GetVariable(_component.PropWriteTag.ID);
			
    		// Same rules as for the read tag, reported with Msg2 and Msg3.
    		if (v == null)
    		{
                string msg = string.Format(_RM.GetString("Msg2"), _component.Name);

                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                result = false;
   			}
			else
			{
				if (v.Type == (int)DataTypes.Bit || v.Type == (int)DataTypes.String)
				{
                    string msg = string.Format(_RM.GetString("Msg3"), _component.Name, ((DataTypes)v.Type).ToString());

                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    result = false;
				}
            }
            #endregion

            #region "4.Check State"

            // StateCheck writes its own messages, so only its result is used here.
            if (!StateCheck(project, source))
            {
                result = false;
            }

            #endregion

            #region "5.Check Compiler of Macro"
            // Macro failures use fixed English texts, not resource strings; the MouseDown macro is
            // reported as the On macro and MouseUp as the Off macro.
            if (!CheckMacro(project, _component, "MouseDown"))
            {
                string msg = string.Format("{0}, On Macro Compiler Error!", _component.Name);
                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                result = false;
            }
            if (!CheckMacro(project, _component, "MouseUp"))
            {
                string msg = string.Format("{0}, Off Macro Compiler Error!", _component.Name);
                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                result = false;
            }
            #endregion

            return result;
        }

        /// <summary>
        /// check StateCheck
        /// </summary>
        /// <param name="project"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        private bool StateCheck(IProject project, BaseComponent source)
        {
            // Limits depend on the state format: 0..1 for Boolean, 0..31 for BitIndex and
            // 0..Int32.MaxValue for Value. Any other format leaves both at 0, so only 0 passes.
            int max = 0, min = 0;
            bool result = true;
            string msg;

            switch (_component.PropState.StateFormat)
            {
                case StateFormats.Boolean: max = 1; min = 0; break;
                case StateFormats.BitIndex: max = 31; min = 0; break;
                case StateFormats.Value: max = Int32.MaxValue; min = 0; break;
            }

            // Each state item is checked on its own and can produce two messages. Example: with
            // BitIndex, MinValue 5 and MaxValue 40 fails because 40 > 31 and reports Msg5 with 0
            // and 31, while MinValue 7 and MaxValue 3 is in range but reports Msg6 for the
            // reversed bounds.
            foreach (Prop_StateItem_2 item in _component.PropState.States)
            {
                if (item.MaxValue > max || item.MaxValue < min || item.MinValue > max || item.MinValue < min)
                {
                    msg = string.Format(_RM.GetString("Msg5"), _component.Name, min, max);
                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    result = false;
                }
                if (item.MaxValue < item.MinValue)
                {
                    msg = string.Format(_RM.GetString("Msg6"),_component.Name);
                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    result = false;
                }
            }
            return result;
        }
    }
}
