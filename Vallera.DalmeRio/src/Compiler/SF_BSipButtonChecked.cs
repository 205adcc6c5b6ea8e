/*
 * Checks an SF_BSipButton component at compile time. Checked fetches the output pad, the project's
 * variable manager and a resource set for the current UI language, then returns the result of the
 * base component check.
 */
using System.Resources ;

using Vallera.DalmeRio ;
using Vallera.DalmeRio.UI ;
using Vallera.DalmeRio.Service ;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000 ;
using Vallera.DalmeRio.Compiler ;



namespace Vallera.DalmeRio.Compiler
{
	public class SF_BSipButtonChecked : SF_ComponentChecked
	{

		private WorkbenchService _ws ;
		private IOutputPad _outputPad ;
		private Component.SF_BSipButton _component ;

		private ResourceManager _RM ;

		public SF_BSipButtonChecked()
		{
		}

		public override bool Checked(Vallera.DalmeRio.Project.IProject project , Vallera.DalmeRio.Component.BaseComponent source)
		{
			bool result = true ;
			_ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService") ;
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad") ;
			
			// This is an as-cast, so _component is null, not an exception, when source is some
			// other component type.
			_component = source as Component.SF_BSipButton ;
			VariableManager vMgr = (VariableManager)project.GetManager("VariableManager");

			string uiLanguage = (string)ServiceManager.WorkbenchService.UiLanguage ;
			
			// The resource base name ends with the UI language, so each language needs its own
			// embedded Checked_ resource in this assembly.
			_RM = new ResourceManager("Vallera.DalmeRio.Component.SF_BSipButton.Resource.Checked_" + uiLanguage , this.GetType().Assembly);

			// The result starts true and becomes false only when the shared component check fails.
			if(!base.Checked(project,source))
			{
				result = false ;
			}
			
			return result ;
		}
	}
}
