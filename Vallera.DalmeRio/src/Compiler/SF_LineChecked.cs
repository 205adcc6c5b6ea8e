/*
 * Checks an SF_Line for a project. If the source is not an SF_Line it writes an error to the
 * output pad and returns false. Otherwise it returns the base check's result.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_LineChecked : SF_ComponentChecked
	{
		private WorkbenchService _ws;            
		private UI.IOutputPad    _outputPad;			
		private SF_Line _component;

		public SF_LineChecked()
		{
		}		

		#region SF_ComponentChecked 成員

		public override bool Checked(IProject project, BaseComponent source)
		{
			bool result = true;

			// The service and pad are looked up again on every call and stored in fields.
			_ws  = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			_outputPad = (UI.IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
			_component = source as SF_Line;

			if(_component == null)
			{
				// The pad gets a type-mismatch message with the project, screen and component.
				_outputPad.Message( new ComponentErrorMessage("物件型態不符!",project,source.GetScreen(),source) );
				return false;
			}

			if((base.Checked(project,source) == false))
				result = false;	
			
			return result;
		}

		#endregion
	}
}
