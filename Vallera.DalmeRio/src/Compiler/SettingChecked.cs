/*
 * Checks project-wide settings before compiling. The initial screen must exist and must not be a
 * Window-type screen, and the default language must exist and be enabled. When backlight control
 * is on, its tag must be set, must resolve to a variable and must be a Bit variable. Each failure
 * writes a localized error to the output pad and clears the result. All checks still run, so every
 * problem is reported in one pass.
 */
using System;
using System.Resources;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Summary description for SettingChecked.
	/// </summary>
	public class SettingChecked
	{
		/// <summary>
		/// resoucemanager
		/// </summary>
		private ResourceManager rm = null;
		/// <summary>
		/// SettingChecked constructor
		/// </summary>
		public SettingChecked()
		{
		}
		/// <summary>
		/// check setting info
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public bool Checked(Project.F7Project project)
		{
			bool passed = true;
			Service.WorkbenchService ws = (Service.WorkbenchService)Service.ServiceManager.GetService("WorkbenchService");
			UI.IOutputPad outputPad = (UI.IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");;
			Service.PropertyService PropSheet = (Service.PropertyService)Service.ServiceManager.GetService("PropertyService");
			string UiLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;
			// The rm field is rebuilt on every call from a resource name that ends with the UI
			// language.
			rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.SettingChecked.Setting_" + UiLanguage,this.GetType().Assembly);
			#region Nest Compile Check
			// The initial screen can fail in two separate ways: no screen has this number (Msg1),
			// or the matching screen is a Window (Msg4).
			int scrIndex = project.Settings.InitialScreen;
			
			if(project.Screens.GetScreen(scrIndex)==null)
			{
				string mesg1=string.Format(rm.GetString("Msg1"));
				outputPad.Message(new ErrorMessage(mesg1));
				passed = false;
			}

			else
			{
				if(project.Screens.GetScreen(scrIndex).ScreenType==Component.ScreenTypes.Window)
				{
					string mesg4 = string.Format(rm.GetString("Msg4"));
					outputPad.Message(new ErrorMessage(mesg4));
					passed = false;
				}
			}
			
			// Both a missing default language and a disabled one report the same resource message.
			LanguageManager LanM = (LanguageManager)project.GetManager("LanguageManager");
			LngItem Default = LanM.GetLngItem(LanM.DefaultLng);
			if(Default==null)
			{
				string mesg2=string.Format(rm.GetString("Msg3"));
				outputPad.Message(new ErrorMessage(mesg2));
				passed = false;
			}
			else if(!Default.Enabled)
			{
				string mesg3=string.Format(rm.GetString("Msg3"));
				outputPad.Message(new ErrorMessage(mesg3));
				passed = false;
			}
			VariableManager VarM =(VariableManager) project.GetManager("VariableManager");
			BackLightControlManager BLM = (BackLightControlManager)project.GetManager("BackLightControlManager");
			BackLightStructure BLS = BLM.GetData();
			// The backlight tag is checked only when backlight control is in use, and each of its
			// three failures has its own message.
			if (BLS.Use)
			{				
				if (BLS.Variable == Guid.Empty )
				{
					string mesg = string.Format(rm.GetString("Msg5"));
					outputPad.Message(new ErrorMessage(mesg));
					passed = false;
				}
				else
				{
					Variable v = VarM.GetVariable(BLS.Variable);
					if (v==null)
					{
						string mesg = string.Format(rm.GetString("Msg6"));
						outputPad.Message(new ErrorMessage(mesg));
						passed = false;
					}
					else
					{
						int dataType = v.Type;
						if(!((dataType == (int) Vallera.DalmeRio.Property.SupportDataTypes.Bit)))
						{	
							// The type message names the variable's actual type so the user can
							// see what was chosen instead of Bit.
							string mesg = string.Format(rm.GetString("Msg7"),((Vallera.DalmeRio.Property.SupportDataTypes)dataType).ToString());
							outputPad.Message(new ErrorMessage(mesg));
							passed = false;
						}
					}
				}
			}
					
		#endregion
			return passed;
		}
	}
}
