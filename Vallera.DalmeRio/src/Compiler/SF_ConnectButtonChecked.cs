/*
 * Validates a connect button before compiling. It takes the output pad from the workbench and
 * loads a resource set chosen by the UI language. Problems are reported as localized
 * ComponentErrorMessages. A wrong component type or an empty connection id stops the check at
 * once. A missing connection and failed MouseDown or MouseUp macro checks are all reported and
 * checking goes on, so one pass can show several errors. The result is true only when every check
 * passes.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Reflection;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_ConnectButtonChecked
	/// </summary>
	public class SF_ConnectButtonChecked :  SF_ComponentChecked
	{
		/// <summary>
		/// The current UI language is appended to this base name to pick the resource set, so each
		/// language needs its own resource named this way.
		/// </summary>
		private const string ResourceSpace =  "Vallera.DalmeRio.Component.SF_ConnectButton.Resource.Checked_";
		
		/// <summary>
		/// SF_ConnectButtonChecked
		/// </summary>
		public SF_ConnectButtonChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			bool ret = true;

			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad outputPad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resource = SF_ConnectButtonChecked.ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res_mag = new ResourceManager(resource, this.GetType().Assembly);

			ConnectManager comManager = (ConnectManager)project.GetManager("ConnectManager");

			SF_ConnectButton c = source as SF_ConnectButton;
			// Reports ErrorMessage0 and returns before the base check when source is not an
			// SF_ConnectButton.
			if (c == null)
			{
				outputPad.Message(new ComponentErrorMessage(res_mag.GetString("ErrorMessage0"), project, source.GetScreen(), source));
				return false;
			}
            
			if(!base.Checked(project, source))
			{
				ret = false;
			}

			// Guid.Empty means no connection is assigned. In that case the method returns at once,
			// without looking up the connection or checking the macros.
			if (c.PropConnectButton.ConnectIndex == Guid.Empty)
			{
				string inf = string.Format(res_mag.GetString("ErrorMessage1"), c.Name);
				outputPad.Message(new ComponentErrorMessage(inf, project, source.GetScreen(), source));
				return false;
			}
			// A null result means the project has no connection with this id. It is reported, but
			// the macro checks still run.
			Connection cn = comManager.GetConnection(c.PropConnectButton.ConnectIndex);
			if (cn == null)
			{
				string inf = string.Format(res_mag.GetString("ErrorMessage2"), c.Name);
				outputPad.Message(new ComponentErrorMessage(inf, project, source.GetScreen(), source));
				ret = false;
			}
			// ErrorMessage4 is for MouseDown and ErrorMessage3 is for MouseUp, so the resource
			// keys do not follow the order of the checks.
			if (!CheckMacro(project, c, "MouseDown"))
			{
				string inf = string.Format(res_mag.GetString("ErrorMessage4"), c.Name);
				outputPad.Message(new ComponentErrorMessage(inf, project, source.GetScreen(), source));
				ret = false;
			}
			if (!CheckMacro(project, c, "MouseUp"))
			{
				string inf = string.Format(res_mag.GetString("ErrorMessage3"), c.Name);
				outputPad.Message(new ComponentErrorMessage(inf, project, source.GetScreen(), source));
				ret = false;
			}
			return ret;
		}
	}
}
