/*
 * Checks a project's connections and reports each problem as a localized error in the output pad,
 * returning false if any check failed. A first pass groups connections by communication setting
 * name: it counts them and, for serial ports, records the device ID of the first connection seen
 * on that name. A second pass looks up each name's controller and checks protocol support and
 * connection count. Errors don't stop either loop, so every problem is reported in one call.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using System.Resources;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	public class ConnectChecked
	{
		private ResourceManager rm;
		public ConnectChecked()
		{
		}
		public bool Checked(IProject project)
		{
			bool blnSuccess = true;
			
			WorkbenchService workbenchService = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			PropertyService  propertyService  = ServiceManager.GetService("PropertyService")  as PropertyService;

			IOutputPad outputPad = (IOutputPad)workbenchService.PadViewManager.FindViewByID("OutputPad");
			
			string UiLanguage = Vallera.DalmeRio.Service.ServiceManager.WorkbenchService.UiLanguage;
			// Rebuilt on every call, so messages follow the UI language in effect when the check
			// runs.
			rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.ConnectChecked.Connect_"+UiLanguage,this.GetType().Assembly);
		
			Vallera.DalmeRio.Project.F7000.ConnectManager conns = (Vallera.DalmeRio.Project.F7000.ConnectManager)project.GetManager("ConnectManager");
			Vallera.DalmeRio.Project.F7000.Connection[] conn = conns.Items;	

			// Both tables are keyed by communication setting name: the first holds the first
			// serial device ID seen, the second the number of connections using that name.
			Hashtable htTaskIDByName = new Hashtable();
			Hashtable htTaskCountByName = new Hashtable();
			string text;
			foreach(Vallera.DalmeRio.Project.F7000.Connection item in conn)
			{
				
				if(!htTaskCountByName.ContainsKey(item.ComSetting.Name))
				{
					htTaskCountByName.Add(item.ComSetting.Name, 0);
				}

				htTaskCountByName[item.ComSetting.Name] = (int)htTaskCountByName[item.ComSetting.Name] + 1;


				if(item.ComSetting.Type == Device.PortType.SerialPort)
				{		
					// Every serial connection on a name must share one device ID. For IDs 1, 1, 2
					// on the same port, only the third connection gets Msg2.
					if(htTaskIDByName.ContainsKey(item.ComSetting.Name))
					{
						int numericValue = (int)htTaskIDByName[item.ComSetting.Name];
						if(numericValue!= item.DeviceSetting.DeviceID)
						{	
							text=string.Format(rm.GetString("Msg2"),item.Name);
							outputPad.Message(new ErrorMessage(text));
							blnSuccess = false;
						}
					}
					else
					{
						htTaskIDByName.Add(item.ComSetting.Name,item.DeviceSetting.DeviceID);
					}
				}			
			}
			
			
			foreach(string key in htTaskCountByName.Keys)
			{
				CommSetting commSetting = conns.GetCommSetting(key, project.HmiDevice.ID);
				int plcID = commSetting.PortProperties.PLC_ID;

				ControllerProxy controller = ControllerManager.Controller[plcID];
				// Reported only when the controller names a non-empty special and the setting's
				// protocol lacks it.
				if ( controller.Special != "" && controller.Special != null && !commSetting.Prot.SpecialExist(controller.Special))																				 
				{
					text = string.Format(rm.GetString("Msg10"),key,controller.ModelName);
					outputPad.Message(new ErrorMessage(text));
					blnSuccess = false;
				}

				// Serial controllers allow up to 32 connections per name, so 33 gives Msg8. Any
				// other connect type allows one, so 2 gives Msg9.
				if(ControllerManager.Controller[plcID].ConnectType == Device.ConnectType.SerialPort)
				{
					int maxStretchCount = 32;
					if((int)htTaskCountByName[key] > maxStretchCount)
					{	
						
						text=string.Format(rm.GetString("Msg8"),key);

						outputPad.Message(new ErrorMessage(text));

						blnSuccess = false;
					}
				}
				else if((int)htTaskCountByName[key] > 1)
				{
					text=string.Format(rm.GetString("Msg9"),key);
					outputPad.Message(new ErrorMessage(text));
					blnSuccess = false;
				}
			}
			return blnSuccess;
		}
	}
}
