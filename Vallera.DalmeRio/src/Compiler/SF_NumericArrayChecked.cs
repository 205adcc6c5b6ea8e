/*
 * Validates a numeric array component before compilation and reports each problem to the output
 * pad. Checked loads a ResourceManager for the current UI language and stores the output pad and
 * the component in fields. It then runs the base checks, the index variable, the optional variable
 * bounds, the "Setting" macro and the keyboard window target. CheckVar does the lookup for a
 * single variable and reads those two fields, so it works only after Checked has set them. A
 * failure adds a message and clears the result, but checking goes on, so one run can report
 * several problems.
 */
namespace Vallera.DalmeRio.Compiler
{
    using System;
    using System.Resources;
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Project.F7000;
    using Vallera.DalmeRio.UI;
    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Property;

    public class SF_NumericArrayChecked : SF_ComponentChecked
    {
        /// <summary>
        /// Base name of the localized messages; the UI language string is appended to it directly,
        /// with no separator.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_NumericArray.Resource.Check";
        /// <summary>
        /// Both fields are reassigned on every Checked call and shared with CheckVar.
        /// </summary>
        private IOutputPad _outputPad;
        private SF_NumericArray _component;

        public SF_NumericArrayChecked()
        {
        }

        /// <summary>
        /// Returns false and reports a message when the variable GUID is empty, unknown to the
        /// VariableManager, or of Bit or String type. DataType is written only when the variable
        /// exists, so a caller that presets -1 keeps -1 for an empty or missing variable. All three
        /// format strings receive the component name as {0}; the unsupported-type text also
        /// receives the type name as {1}.
        /// </summary>
        private bool CheckVar(IProject project, BaseComponent source, Guid VarTag, String EmpryText, string NotExistText, string NotSupportText, ref int DataType)
        {
            string Error;
            if (VarTag == Guid.Empty)
            {
                Error = String.Format(EmpryText, _component.Name);
                _outputPad.Message(new ComponentErrorMessage(Error, project, source.GetScreen(), source));
                return false;
            }
            VariableManager vManager = (VariableManager)project.GetManager("VariableManager");
            Variable var = vManager.GetVariable(VarTag);
            if (var == null)
            {
                Error = String.Format(NotExistText, _component.Name);
                _outputPad.Message(new ComponentErrorMessage(Error, project, source.GetScreen(), source));
                return false;
            }
            // Assigned before the type test, so a Bit or String variable still hands its type back
            // to the caller even though the check fails.
            DataType = var.Type;
            if (DataType == (int)SupportDataTypes.Bit || DataType == (int)DataTypes.String)
            {
                Error = String.Format(NotSupportText, _component.Name, ((SupportDataTypes)var.Type).ToString());
                _outputPad.Message(new ComponentErrorMessage(Error, project, source.GetScreen(), source));
                return false;
            }
            return true;
        }

        public override bool Checked(IProject project, BaseComponent source)
        {
            bool result = true;
            IPropertyService ipropService = (IPropertyService)ServiceManager.GetService("PropertyService");
            string resfolder = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager res = new ResourceManager(resfolder, this.GetType().Assembly);
            IWorkbenchService service = (IWorkbenchService)ServiceManager.GetService("WorkbenchService");
            _outputPad = (IOutputPad)service.PadViewManager.FindViewByID("OutputPad");
            // Any other component type is reported with ErrorMsg0 and ends the check at once,
            // before the base checks run.
            _component = source as SF_NumericArray;
            if (_component == null)
            {
                string msg = res.GetString("ErrorMsg0");
                _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                result = false;
                return result;
            }

            if (!base.Checked(project, source))
                result = false;
            // -1 marks a type that is not yet known; CheckVar overwrites it only for a variable it
            // actually finds. Messages 1 to 3 cover the index variable, 4 to 6 the maximum and 7
            // to 9 the minimum.
            int IndexType = -1;
            int UPType = -1;
            int DownType = -1;
            string NotError = res.GetString("ErrorMsg1");
            string NotFound = res.GetString("ErrorMsg2");
            string NotSupport = res.GetString("ErrorMsg3");
            //檢查Index
            if (!CheckVar(project, source, _component.PropNumericArray.PropTag.ID, NotError, NotFound, NotSupport, ref IndexType))
                result = false;
            NotError = res.GetString("ErrorMsg4");
            NotFound = res.GetString("ErrorMsg5");
            NotSupport = res.GetString("ErrorMsg6");
            string NotError1 = res.GetString("ErrorMsg7");
            string NotError2 = res.GetString("ErrorMsg8");
            string NotError3 = res.GetString("ErrorMsg9");
            // With both bounds taken from variables, each bound must match the index variable's
            // type and the two bounds must match each other. The -1 guards skip any comparison
            // with a bound whose variable was not found.
            if (_component.PropNumericRange.MaxType == (int)DataSourceType.Variable && _component.PropNumericRange.MinType == (int)DataSourceType.Variable)
            {
                //檢查上限與下限
                if (!CheckVar(project, source, _component.PropNumericRange.MaxVarID.ID, NotError, NotFound, NotSupport, ref UPType))
                    result = false;
                if (!CheckVar(project, source, _component.PropNumericRange.MinVarID.ID, NotError1, NotError2, NotError3, ref DownType))
                    result = false;

                // For example, an index variable of one type with a maximum variable of another
                // type reports ErrorMsg12.
                if (UPType != -1 && IndexType != UPType)
                {
                    string cMsg = String.Format(res.GetString("ErrorMsg12"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(cMsg, project, source.GetScreen(), source));
                    result = false;
                }

                if (DownType != -1 && IndexType != DownType)
                {
                    string mMsg = String.Format(res.GetString("ErrorMsg13"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(mMsg, project, source.GetScreen(), source));
                    result = false;
                }

                if (UPType != -1 && DownType != -1 && UPType != DownType)
                {
                    string cMsg = String.Format(res.GetString("ErrorMsg10"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(cMsg, project, source.GetScreen(), source));
                    result = false;
                }
            }
            else
            {
                // When only one bound comes from a variable, only that bound is looked up and
                // compared with the index type.
                if (_component.PropNumericRange.MaxType == (int)DataSourceType.Variable)
                {
                    if (!CheckVar(project, source, _component.PropNumericRange.MaxVarID.ID, NotError, NotFound, NotSupport, ref UPType))
                        result = false;
                    if (IndexType != UPType)
                    {
                        string cMsg = String.Format(res.GetString("ErrorMsg12"), _component.Name);
                        _outputPad.Message(new ComponentErrorMessage(cMsg, project, source.GetScreen(), source));
                        result = false;
                    }
                }
                if (_component.PropNumericRange.MinType == (int)DataSourceType.Variable)
                {
                    if (!CheckVar(project, source, _component.PropNumericRange.MinVarID.ID, NotError1, NotError2, NotError3, ref DownType))
                        result = false;
                    if (IndexType != DownType)
                    {
                        string mMsg = String.Format(res.GetString("ErrorMsg13"), _component.Name);
                        _outputPad.Message(new ComponentErrorMessage(mMsg, project, source.GetScreen(), source));
                        result = false;
                    }
                }
            }

            // The macro named "Setting" is checked by the base class helper.
            if (!CheckMacro(project, _component, "Setting"))
            {
                string macroMsg = String.Format(res.GetString("ErrorMsg11"), _component.Name);
                _outputPad.Message(new ComponentErrorMessage(macroMsg, project, source.GetScreen(), source));
                result = false;
            }
            //檢查按鍵切換
            if (_component.PropKeyboard.Action == KeyboardAction.Window)
            {
                // A keyboard action that opens a window needs a target screen number that exists
                // and is a dialog. A missing screen gives ErrorMsg14; a screen of any other type
                // gives ErrorMsg15.
                BaseScreen screen = project.Screens.GetScreen(_component.PropKeyboard.ScreenNo);
                if (screen == null)
                {
                    string msg = String.Format(res.GetString("ErrorMsg14"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    result = false;

                }
                else if (screen.ScreenType != ScreenTypes.Dialog)
                {
                    string msg = String.Format(res.GetString("ErrorMsg15"), _component.Name);
                    _outputPad.Message(new ComponentErrorMessage(msg, project, source.GetScreen(), source));
                    result = false;
                }
            }
            
            // True only when none of the checks above reported a problem.
            return result;
            
        }
    }
}
