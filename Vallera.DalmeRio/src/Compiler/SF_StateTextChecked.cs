/*
 * Checks an SF_StateText component before compiling. It runs the base check, then requires that
 * the read tag resolve to a variable whose type is not string, then checks every state item's
 * bounds against a range set by the state format. Each failure writes a localized error to the
 * output pad and makes the result false. Checking carries on after a failure, so one pass reports
 * every problem. Checked sets the _RM, _outputPad and _component fields, and StateCheck reads
 * them, so StateCheck works only after Checked has set them.
 */
using System;
using System.Data;
using System.Resources;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
    [ComponentChecked("SF_StateText")]
    public class SF_StateTextChecked : SF_ComponentChecked
    {
        private WorkbenchService _ws;
        private IOutputPad _outputPad;
        /// <summary>
        /// Assigned on every Checked call from the source argument, and read by StateCheck along
        /// with _RM and _outputPad.
        /// </summary>
        private SF_StateText _component;
        private ResourceManager _RM;

        public SF_StateTextChecked()
        {
        }
        public override bool Checked(IProject project, BaseComponent source)
        {
            bool returnValue = true;

            IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
            string uilang = ServiceManager.WorkbenchService.UiLanguage;
            // The resource name ends with the workbench UI language, so the Msg texts come out in
            // the language currently selected.
            _RM = new ResourceManager(
                "Vallera.DalmeRio.Component.SF_StateText.Resource.Checked_" + uilang,
                this.GetType().Assembly);

            _ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            _outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
            // Later steps read PropReadTag and PropState from _component, so source is expected to
            // be an SF_StateText.
            _component = source as SF_StateText;

            VariableManager vm = (VariableManager)project.GetManager("VariableManager");

            // A failed base check only clears the result. The tag and state checks below still
            // run, so their errors are reported too.
            if (!base.Checked(project, source))
                returnValue = false;

            Variable variable = vm.GetVariable(_component.PropReadTag.ID);
            if (variable == null)
            {
                string errorText = string.Format(_RM.GetString("Msg2"), _component.Name);
                _outputPad.Message(new ComponentErrorMessage(errorText, project, source.GetScreen(), source));
                returnValue = false;
            }
            else
            {
                // Only a string-typed variable is rejected here. Every other type passes this
                // step.
                if (variable.Type == (long)DataTypes.String)
                {
                    string errorText = string.Format(_RM.GetString("Msg5"), 
                        _component.Name, ((DataTypes)variable.Type).ToString());
                    _outputPad.Message(new ComponentErrorMessage(errorText, project, source.GetScreen(), source));

                    returnValue = false;
                }
            }

            // State ranges are checked even when the tag check above already failed.
            if (StateCheck(project, source) == false)
                returnValue = false;

            return returnValue;
        }

        /// <summary>
        /// Picks an allowed range from the state format. It reports Msg3 for each state item whose
        /// MinValue or MaxValue falls outside that range, and Msg4 when its MaxValue is below its
        /// MinValue. One item can raise both messages. For example, BitIndex allows 0..31, so an
        /// item with MinValue 5 and MaxValue 40 gets Msg3 only.
        /// </summary>
        private bool StateCheck(IProject project, BaseComponent source)
        {
            long iMaxValue = 0;
            long iMinValue = 0;
            Boolean ret = true;

            // A format not listed below leaves both bounds at 0, so any item with a nonzero bound
            // fails with Msg3.
            switch ((StateFormats)_component.PropState.StateFormat)
            {
                case StateFormats.Boolean:
                    iMaxValue = 1;
                    iMinValue = 0;
                    break;

                case StateFormats.BitIndex:
                    iMaxValue = 31;
                    iMinValue = 0;
                    break;

                case StateFormats.Value:
                    iMaxValue = int.MaxValue;
                    iMinValue = 0;
                    break;
            }

            // An empty States list reports nothing and returns true.
            foreach (Prop_StateItem_2 rangeitem in _component.PropState.States)
            {
                if (rangeitem.MaxValue > iMaxValue || rangeitem.MaxValue < iMinValue
                    || rangeitem.MinValue > iMaxValue || rangeitem.MinValue < iMinValue)
                {
                    string errorText = string.Format(_RM.GetString("Msg3"), _component.Name, iMinValue, iMaxValue);
                    _outputPad.Message(new ComponentErrorMessage(errorText, project, source.GetScreen(), source));

                    ret = false;
                }

                if (rangeitem.MaxValue < rangeitem.MinValue)
                {
                    string errorText = string.Format(_RM.GetString("Msg4"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(errorText, project, source.GetScreen(), source));

                    ret = false;
                }
            }
            return ret;
        }
    }
}
