/*
 * Checks a keyboard label component before compilation and writes any error to the workbench
 * output pad, using message text from a resource set chosen by the current UI language.
 */
using System.Data;
using System.Resources;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_KeyboardLabelChecked 的摘要描述。
	/// </summary>
	public class SF_KeyboardLabelChecked : SF_ComponentChecked
	{
		//原本 SuperMacro 內，"Resource" 的位置。
		private const string ResourceSpace="Vallera.DalmeRio.Component.SF_KeyboardLabel.Resource.";


		public SF_KeyboardLabelChecked()
		{
		}					

		public override bool Checked(IProject project,BaseComponent source)
		{
			bool isCheck=true;
			WorkbenchService ws=(WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad outputPad=(IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			// The resource base name is the namespace prefix plus the UI language, so a language
			// value L loads the set named "...SF_KeyboardLabel.Resource.L" from this assembly.
			string resourceResult = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(resourceResult,base.GetType().Assembly);

			SF_KeyboardLabel component= source as SF_KeyboardLabel;
			// A wrong component type reports ErrorMsg0 but does not return, so the base check
			// still runs and can add its own messages.
			if(component==null)
			{
				string message=rm.GetString("ErrorMsg0");
				outputPad.Message(new ComponentErrorMessage(message,project,source.GetScreen(),source));
				isCheck=false;
			}
			if(!base.Checked(project,source))
			{
				isCheck=false;
			}
			return isCheck;
		}
	}
}
