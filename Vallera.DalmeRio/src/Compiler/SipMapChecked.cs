using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Resources;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Checks the SIP map: the call page must be a phone screen, every filled IP address must be
	/// valid, and no address may belong to two phone numbers.
	/// </summary>
	public class SipMapChecked
	{
		public SipMapChecked()
		{
		}

		public bool Checked(Project.IProject project)
		{
			bool passed = true;
			Service.WorkbenchService ws = (Service.WorkbenchService)Service.ServiceManager.GetService("WorkbenchService");
			UI.IOutputPad outputPad = (UI.IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			string uiLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.SipMapChecked.SipMapCheck_" + uiLanguage, this.GetType().Assembly);
			SipMapManager manager = (SipMapManager)project.GetManager("SipMapManager");
			DataTable table = manager.GetDataTable();

			bool used = false;
			Hashtable addresses = new Hashtable();
			foreach (DataRow row in table.Rows)
			{
				string phone = Convert.ToString(row["Phone Number"]);
				string ip = Convert.ToString(row["IP Address"]).Trim();
				if (ip.Length == 0) continue;
				used = true;
				IPAddress address;
				// Msg1: phone number {0} has an invalid IP address {1}.
				if (!IPAddress.TryParse(ip, out address))
				{
					outputPad.Message(new ErrorMessage(string.Format(rm.GetString("Msg1"), phone, ip)));
					passed = false;
				}
				// Msg2: phone number {0} uses the IP address {1} of phone number {2}.
				else if (addresses.ContainsKey(ip))
				{
					outputPad.Message(new ErrorMessage(string.Format(rm.GetString("Msg2"), phone, ip, addresses[ip])));
					passed = false;
				}
				else
					addresses[ip] = phone;
			}

			// Msg0: the call page {0} is not a phone screen.
			if (used)
			{
				BaseScreen screen = project.Screens.GetScreen(manager.GetShowPage());
				if (screen == null || screen.ScreenType != ScreenTypes.Dialog)
				{
					outputPad.Message(new ErrorMessage(string.Format(rm.GetString("Msg0"), manager.GetShowPage())));
					passed = false;
				}
			}
			return passed;
		}
	}
}
