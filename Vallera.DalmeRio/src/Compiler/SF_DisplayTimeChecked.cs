/*
 * Runs the pre-compile check for a display time component, and the result comes from the base
 * SF_ComponentChecked check alone. Before that check runs, the workbench service, the output pad
 * and the typed component are stored in fields.
 */
using System.Windows.Forms;

using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Checks a display time component before compiling.
	/// </summary>
	public class SF_DisplayTimeChecked : SF_ComponentChecked
	{
		private WorkbenchService _ws;
		private IOutputPad _outputPad;
		private SF_DisplayTime _component;

		public SF_DisplayTimeChecked()
		{
		}
		public override bool Checked(IProject project,BaseComponent source)
		{
			bool needContinue = true;

			_ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			_outputPad = _ws.PadViewManager.FindViewByID("OutputPad") as IOutputPad;

			_component = source as SF_DisplayTime;

			// A failed base check makes the result false.
			if(!base.Checked(project,source))
				needContinue = false;
		
			//----
			return needContinue;
		}
	}
}
