/*
 * Checks that a component is an SF_PassWordView whose settings can be compiled, and writes each
 * problem to the workbench output pad as a localized error message. A wrong component type ends
 * the check at once. The other failures only set the result to false, so a single pass reports all
 * of them.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_PassWordViewChecked:SF_ComponentChecked
	{
		public SF_PassWordViewChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{			
			bool ret = true;
			Service.WorkbenchService workbenchService = (Vallera.DalmeRio.Service.WorkbenchService)Service.ServiceManager.GetService( "WorkbenchService" );
			UI.IOutputPad outView = (UI.IOutputPad)workbenchService.PadViewManager.FindViewByID("OutputPad");

			// The resource base name ends in the current UI language, so each language loads its
			// own set of error strings.
			string path = "Vallera.DalmeRio.Component.SF_PassWordView.Resource.Check"+Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager(path,this.GetType().Assembly);
			
			// ż―č―ށ―ïŋ―ĖŽïŋ―ïŋ―ïŋ―Ðēïŋ―ïŋ―Ó°ïŋ―ïŋ―Eventïŋ―Öūïŋ―Äŋ―ïŋ―ïŋ―ïŋ―Ôĩïŋ―ïŋ―

			SF_PassWordView pwv = source as SF_PassWordView;
			// pwv is needed by every later check, so a type mismatch is reported and returns
			// without running the others.
			if(pwv == null)
			{
				string strMsg = rm.GetString("ErrorMsg0");
				outView.Message(new ComponentErrorMessage(strMsg,project,source.GetScreen(),source));
				return false;
			}
			
			// A failed base check does not stop here; the checks below still run and report their
			// own errors.
			if(!base.Checked(project,source))
			{
				ret = false;
			}

			// Only the Window keyboard action refers to another screen, and that screen must exist
			// and be a dialog.
			if(pwv.PropKeyboard.Action == Property.KeyboardAction.Window)
			{
				BaseScreen bs = project.Screens.GetScreen(pwv.PropKeyboard.ScreenNo);
				string strName;
				if(bs==null)
				{
					strName = string.Format(rm.GetString("ErrorMsg1"),pwv.Name);
					outView.Message(new ComponentErrorMessage(strName,project,(source.GetScreen()),source));
					ret = false;
				}
				else if(bs.ScreenType != ScreenTypes.Dialog)
				{
					strName = string.Format(rm.GetString("ErrorMsg2"),pwv.Name);
					outView.Message(new ComponentErrorMessage(strName,project,(source.GetScreen()),source));
					ret = false;
				}
			}


			return ret;
		}
	}
}
