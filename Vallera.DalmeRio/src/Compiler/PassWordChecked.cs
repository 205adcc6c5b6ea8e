/*
 * Checks the logout setting held by the project's password manager. When logout is set to jump to
 * a page and the page number is not zero, that number must match an existing screen. Otherwise a
 * localized error goes to the output pad and false is returned.
 */
using System.Resources;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Summary description for PassWordChecked.
	/// </summary>
	public class PassWordChecked
	{
		/// <summary>
		/// PassWordChecked constructor
		/// </summary>
		public PassWordChecked()
		{
		}
		/// <summary>
		/// checked password setting
		/// </summary>
		/// <param name="Project"></param>
		/// <returns></returns>
		public bool Checked(Project.IProject Project)
		{
			bool passed = true;
			Service.WorkbenchService ws = (Service.WorkbenchService)Service.ServiceManager.GetService("WorkbenchService");
			UI.IOutputPad outputPad = (UI.IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			Service.PropertyService propService = (Service.PropertyService)Service.ServiceManager.GetService("PropertyService");
			string UiLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.PassWordChecked.PassWord_" + UiLanguage,this.GetType().Assembly);
			PassWordManager passwordm = (PassWordManager)Project.GetManager("PassWordManager");
			LogOutStructural LogStruct = passwordm.LogOutStructural;
			// The jump page matters only when IsJumpPage is set.
			if(LogStruct.IsJumpPage)
			{
				int JumpPage = LogStruct.JumpPage;
				Component.BaseScreen screen = Project.Screens.GetScreen(JumpPage);
				// A page number of zero passes even when no screen has that number.
				if(JumpPage != 0)
				{
					if(screen == null)
					{
						outputPad.Message(new ErrorMessage(rm.GetString("Mesg0")));
						passed = false;
					}
				}
			}
			return passed;
		}
	}
}
