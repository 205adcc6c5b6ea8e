/*
 * Checks an SF_EVideoView component for a project by running the base component check, whose
 * result it returns unchanged. It also stores the workbench service, the "OutputPad" view and the
 * typed component in fields.
 */
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Compiler
{
	public class SF_EVideoViewChecked: SF_ComponentChecked
	{
		public SF_EVideoViewChecked()
		{
		}
		
		WorkbenchService _ws;
		IOutputPad _outputPad;
		SF_EVideoView _component;
		public override bool Checked(IProject project, BaseComponent source)
		{
			bool ret = true;
			_ws = (WorkbenchService)ServiceManager.GetService(typeof(WorkbenchService).Name);
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
			_component = source as SF_EVideoView;
			
			if (!base.Checked(project, source))
			{
				ret = false;
			}
			
			
			return ret;
		}
	}
}
