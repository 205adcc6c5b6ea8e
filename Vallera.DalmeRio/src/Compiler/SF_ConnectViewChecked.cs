/*
 * Checks a component during compilation and reports a localized error to the output pad when the
 * component is not an SF_ConnectView. Otherwise the result is whatever the base checker returns.
 */
using System.Resources;
using System.Windows.Forms;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_ConnectViewChecked : SF_ComponentChecked
	{
		const string ResourceSpace = "Vallera.DalmeRio.Component.SF_ConnectView.Resource.";

		public SF_ConnectViewChecked()
		{
		}

		public override bool Checked(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source)
		{
			WorkbenchService service =  (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad pad = (IOutputPad)service.PadViewManager.FindViewByID("OutputPad");
			IPropertyService property = (IPropertyService)ServiceManager.GetService("PropertyService");

			// The resource base name is ResourceSpace followed by the workbench UI language, so
			// the error text is read from the resource set for the current language.
			string resourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager resources = new ResourceManager(resourceName, this.GetType().Assembly);

            SF_ConnectView scv = source as SF_ConnectView;
			// An error is sent to the output pad only for the type mismatch, and the check stops
			// without calling the base checker.
			if (scv == null)
			{
				pad.Message(new ComponentErrorMessage(resources.GetString("ErrorMessage"), project, source.GetScreen(), source));
				return false;
            }

			if(!base.Checked(project, source))
			{
				return false;
			}

			return true;
		}
	}
}
