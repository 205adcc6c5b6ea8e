/*
 * Checks a drop-down list component before compilation and reports each problem to the output pad
 * as a component error message. Checked loads localized messages from a resource set chosen by the
 * UI language. It also stores the project, the source, the output pad and the variable manager in
 * fields that the two private helpers read, so it must run before they do. After the base check,
 * the write and read tags are checked under the same rules and the notice tag under looser ones.
 * Later checks still run after one fails, so all their errors are reported together.
 */
using System;
using System.Text;
using System.Data;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
    public class SF_DropDownListChecked:SF_ComponentChecked
    {
        /// <summary>
        /// The current UI language name is appended directly to this base name to select the
        /// resource set.
        /// </summary>
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_DropDownList.Resource.Check";
        private IProject _project = null;
        private BaseComponent _source = null;
        private IOutputPad _outputPad;
        private VariableManager _vm;

        public SF_DropDownListChecked()
		{
		}

        public override bool Checked(IProject project, BaseComponent source)
		{
			bool Check = true;
			_project = project;
			_source = source;
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string rp = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res = new ResourceManager(rp, GetType().Assembly); 
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad"); 
			_vm =(VariableManager)project.GetManager("VariableManager");
			SF_DropDownList SF_Cmp = source as SF_DropDownList;
			// A source of the wrong type fails at once with ErrorMessage0, and no other check
			// runs.
			if (SF_Cmp == null) //如果不能类型转换，返回
			{  
				ComponentErrorMessage CEM = new ComponentErrorMessage(res.GetString("ErrorMessage0"), project, source.GetScreen(), source);
				_outputPad.Message(CEM);
				return false;
			}
			// A failed base check only clears the flag, so the tag checks still run and report
			// their own errors.
			if (!base.Checked(project, source))
			{
				Check = false;
			}
			string ErrorMessage1 = res.GetString("ErrorMessage1");
			string ErrorMessage2 = res.GetString("ErrorMessage2");
			string ErrorMessage3 = res.GetString("ErrorMessage3");
			// Messages 1, 2 and 3 are passed in the order used for an unset, an unresolved and a
			// wrongly typed write tag.
			if (!CheckVarID(SF_Cmp.PropWriteTag.ID, SF_Cmp.Name, ErrorMessage1, ErrorMessage2, ErrorMessage3))
			{
				Check = false;
			}
			ErrorMessage1 = res.GetString("ErrorMessage4");
			ErrorMessage2 = res.GetString("ErrorMessage5");
			ErrorMessage3 = res.GetString("ErrorMessage6");
			// The read tag uses messages 4 to 6 in the same three roles.
			if (!CheckVarID(SF_Cmp.PropReadTag.ID, SF_Cmp.Name, ErrorMessage1, ErrorMessage2, ErrorMessage3))
			{
				Check = false;
			}
			ErrorMessage1 = res.GetString("ErrorMessage7");
			ErrorMessage2 = res.GetString("ErrorMessage8"); 
			// Messages 7 and 8 cover an unresolved notice tag and a Float notice tag. An unset
			// notice tag reports nothing.
			if (!CheckNoticeVarID(SF_Cmp.PropNoticeTag.ID, SF_Cmp.Name, ErrorMessage1, ErrorMessage2))
			{
				Check = false;
			}

            return Check;
        }

        /// <summary>
        /// Passes only when the ID is set, resolves through the variable manager, and the variable
        /// is neither Float nor String. Each failure formats its message with the component name as
        /// {0}, and the type failure also adds the type name as {1}. The message is then posted to
        /// the output pad. For example, a tag bound to a Float variable posts ErrorMessage3 filled
        /// with the component name and "Float", and the method returns false.
        /// </summary>
        private bool CheckVarID(Guid VarID, string ComponentName, string ErrorMessage1, string ErrorMessage2,string ErrorMessage3)
        {
            // An empty Guid means the tag was never assigned, which is not allowed for read and
            // write tags.
            if (VarID == Guid.Empty)
            {
                ErrorMessage1 = string.Format(ErrorMessage1, ComponentName);
                _outputPad.Message(new ComponentErrorMessage(ErrorMessage1, _project, _source.GetScreen(),
                                                                              _source));

                return false;
            }
            Variable V = _vm.GetVariable(VarID);
            if (V == null)
            {
                ErrorMessage2 = string.Format(ErrorMessage2, ComponentName);
                _outputPad.Message(new ComponentErrorMessage(ErrorMessage2, _project, _source.GetScreen(),
                                                                              _source));

                return false;
            }
            // Float and String types are refused for read and write tags.
            if (V.Type == (int)DataTypes.Float || V.Type == (int)DataTypes.String)
            {
                ErrorMessage3 = string.Format(ErrorMessage3, ComponentName, ((DataTypes)V.Type).ToString());
                _outputPad.Message(new ComponentErrorMessage(ErrorMessage3, _project, _source.GetScreen(),
                                                                              _source));

                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty ID passes, because a notice tag may be left unset. A set ID must resolve, and
        /// only Float is refused here, so String is allowed.
        /// </summary>
        private bool CheckNoticeVarID(Guid VarID, string ComponentName, string ErrorMessage1, string ErrorMessage2)
        {
            if (VarID == Guid.Empty)
            {
                return true;
            }
            Variable V = _vm.GetVariable(VarID);
            if (V == null)
            {
                ErrorMessage1 = string.Format(ErrorMessage1, ComponentName);
                _outputPad.Message(new ComponentErrorMessage(ErrorMessage1, _project, _source.GetScreen(),
                                                                              _source));

                return false;
            }
            if (V.Type == (int)DataTypes.Float)
            {
                ErrorMessage2 = string.Format(ErrorMessage2, ComponentName, ((DataTypes)V.Type).ToString());
                _outputPad.Message(new ComponentErrorMessage(ErrorMessage2, _project, _source.GetScreen(),
                                                                              _source));

                return false;
            }
            return true;
        }
    }
}
