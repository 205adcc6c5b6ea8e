/*
 * Validates an SF_AlarmView component during compilation and reports each problem to the workbench
 * output pad as a ComponentErrorMessage. Checked finds the output pad and the localized check
 * texts, runs the base component checks, and hands the group tag to CheckVar when the view's group
 * filter takes its value from a variable. Checked stores the workbench service, output pad and
 * cast component in fields that CheckVar reads, so CheckVar works only after Checked has set them.
 */
#region Using directives

using System;
using System.Resources;
using System.Reflection;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;

#endregion

namespace Vallera.DalmeRio.Compiler
{
	public class SF_AlarmViewChecked : SF_ComponentChecked
	{
		/// <summary>
		/// Base name of the localized check texts; Checked appends the UI language to it directly,
		/// with no separator.
		/// </summary>
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_AlarmView.Resource.Check";

		WorkbenchService _ws;
		IOutputPad _outputPad;
		SF_AlarmView _component;

		public SF_AlarmViewChecked() : base()
		{}

		/// <summary>
		/// Returns false and posts one message in three cases: the tag is unset (ErrorMsg1), no
		/// project variable has that tag (ErrorMsg2), or the variable is a Bit (ErrorMsg3, given
		/// the component name and the type name); any other variable passes.
		/// </summary>
		private bool CheckVar(IProject project, BaseComponent source, Guid VarTag, string ErrorMsg1, string ErrorMsg2, string ErrorMsg3)
		{
			//判斷是否設定Variable
			string strError;

			if(VarTag == Guid.Empty)
			{
				strError = String.Format(ErrorMsg1, _component.Name);
				_outputPad.Message(new ComponentErrorMessage(strError,project, source.GetScreen() ,source));
				return false;
			}

			VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
			Variable var = varManager.GetVariable(VarTag);

			if(var == null)
			{
				strError = String.Format(ErrorMsg2, _component.Name);
				_outputPad.Message(new ComponentErrorMessage(strError,project, source.GetScreen() ,source));
				return false;
			}
			else if (var.Type == (int)SupportDataTypes.Bit )
			{
				strError = String.Format(ErrorMsg3 , _component.Name, ((SupportDataTypes)var.Type).ToString());
				_outputPad.Message(new ComponentErrorMessage(strError,project, source.GetScreen() ,source));
				return false;
			}
			return true;

		}
	
		/// <summary>
		/// Keeps going after a failure so every problem is reported in one pass; the result is
		/// false if any check failed.
		/// </summary>
		public override bool Checked(IProject project, BaseComponent source)
		{
			bool bSuccess = true;

			IPropertyService mdi = (IPropertyService)ServiceManager.GetService("PropertyService");

			// Create resource for this file
			string resName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			// GetType returns the runtime type, so the texts are read from the assembly that holds
			// the actual checker class.
			ResourceManager mgrResource = new ResourceManager(resName, base.GetType().Assembly);

			_ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");

			_component = source as SF_AlarmView;
			if(_component ==  null)
			{
				string message;
				message = mgrResource.GetString("CheckText0");
				_outputPad.Message(new ComponentErrorMessage(message,project, source.GetScreen() ,source));
				bSuccess = false;
			}

			if(!base.Checked(project,source))
			{
				bSuccess = false;
			}

			//群組
			if( _component != null && _component.PropViewContent.GroupFilter == (int)DataSourceType.Variable)
			{
				string notSetText, notExistText, notSupportText;
				notSetText = mgrResource.GetString("CheckText1");
				notExistText = mgrResource.GetString("CheckText2");
				notSupportText = mgrResource.GetString("CheckText3");
				if(!CheckVar(project,source,_component.PropViewContent.GroupTag,notSetText,notExistText,notSupportText))
				{
					bSuccess = false;
				}

			}
			return bSuccess; 
		}
	}
	
}
