/*
 * Extends the component check for function buttons. It first runs the base property checks and
 * then calls DataChecked on each configured button function, and those functions report their own
 * errors. Last, it compiles the MouseDown and MouseUp macros and reports any failure here. Every
 * stage runs even when an earlier one fails, and the result is false if any stage fails.
 */
using System.Resources;

using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;
using System.Reflection;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_FunctionButtonChecked : SF_ComponentChecked
	{		
		//Property Service
		private WorkbenchService _ws = null;
		private IOutputPad _outputPad =null;
		private SF_FunctionButton _component = null;
		//多國語系
		private System.Resources.ResourceManager _RM = null;


		public SF_FunctionButtonChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			bool result = true;

			IPropertyService pro = (IPropertyService)ServiceManager.GetService("PropertyService");
			_ws = (WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			_outputPad =(Vallera.DalmeRio.UI.IOutputPad) this._ws.PadViewManager.FindViewByID("OutputPad");
			_component = source as SF_FunctionButton;
			VariableManager VM = project.GetManager("VariableManager") as VariableManager;

			string LanguagePath = ServiceManager.WorkbenchService.UiLanguage;
            // Messages come from the SF_FunctionButton resource set for the current UI language.
            _RM = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + LanguagePath, this.GetType().Assembly); 

			if(!base.Checked(project, source))
			{
				result = false;
			}

			// Each function validates its own settings and posts its own message when it fails.
			foreach(Prop_ButtonFunction pf in _component.PropFunctions)
			{
				if(!(pf.Function.DataChecked(project)))
				{
					result = false;
				}
			}

            // A failed MouseDown macro is reported as Msg26, and a failed MouseUp macro is
            // reported as Msg25.
            if (!CheckMacro(project, _component, "MouseDown"))
            {
                string s = string.Format(this._RM.GetString("Msg26"), _component.Name);
                ComponentErrorMessage message = new ComponentErrorMessage(s, project, source.GetScreen(), source);
                this._outputPad.Message(message);
                result = false;
            }
            if (!CheckMacro(project, _component, "MouseUp"))
            {
                string s = string.Format(this._RM.GetString("Msg25"), _component.Name);
                ComponentErrorMessage message = new ComponentErrorMessage(s, project, source.GetScreen(), source);
                this._outputPad.Message(message);
                result = false;
            }
			return result;
		}
	}
}
