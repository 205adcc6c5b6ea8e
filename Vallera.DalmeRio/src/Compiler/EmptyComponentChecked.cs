/*
 * Check for unsupported components. It finds the workbench output pad, posts an error naming the
 * component with its project and screen, then returns false.
 */
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using DevExpress.Data;

namespace Vallera.DalmeRio.Compiler
{
	public class EmptyComponentChecked : BaseComponentChecked
	{
		public EmptyComponentChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			WorkbenchService					service = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			IOutputPad							pad = (IOutputPad) service.PadViewManager.FindViewByID("OutputPad");
			string								str = string.Format("The '{0}' component is not support!",source.Name);
			EmptyCheckedErrorMessage	msg = new EmptyCheckedErrorMessage(str,project,source.GetScreen(),source);

			pad.Message(msg);

			return (false);
		}
	}
}
