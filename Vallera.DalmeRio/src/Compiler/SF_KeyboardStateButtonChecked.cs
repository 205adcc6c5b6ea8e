/*
 * Validates a keyboard state button. It reports ErrorMsg0 when the source is not an
 * SF_KeyboardStateButton and then runs the inherited component checks, which still run even after
 * that error. Messages come from the SF_KeyboardLabel resource namespace with the UI language
 * appended.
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
	public class SF_KeyboardStateButtonChecked : SF_ComponentChecked
	{
        private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_KeyboardLabel.Resource.";


		public SF_KeyboardStateButtonChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			bool Flag = true;

            //WorkbenchService
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            IOutputPad outputPad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");

			//多國語系
			string LanguagePath = ResourceSpace+ServiceManager.WorkbenchService.UiLanguage;
            // base.GetType() returns the runtime type, the same as this.GetType(), so the
            // resources come from the assembly of the actual checker class.
            ResourceManager RM = new ResourceManager(LanguagePath, base.GetType().Assembly);

			SF_KeyboardStateButton Data = source as SF_KeyboardStateButton;

			// A failed cast only marks the result as false. Execution continues into base.Checked
			// with the same source.
			if(Data == null)
			{
				string s = RM.GetString("ErrorMsg0");
				ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(), source);
				outputPad.Message(message);
				Flag = false;
			}

			if(!base.Checked(project, source))
			{
				Flag = false;
			}

			return Flag;
		}
	}
}
