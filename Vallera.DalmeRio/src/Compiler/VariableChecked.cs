/*
 * Validates every project variable before compilation and reports each problem to the OutputPad.
 * For each variable it looks up the variable's connection, then picks a controller: the
 * connection's PLC, or the HMI device when the variable has no connection. It then asks that
 * controller to parse the register string. Messages come from a ResourceManager selected by the UI
 * language.
 */
using System;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// VariableChecked 的摘要描述。
	/// </summary>
	public class VariableChecked
	{
		/// <summary>
		/// Rebuilt on every Checked call so it follows the current UI language.
		/// </summary>
		ResourceManager rm ;
		
		public VariableChecked()
		{
		}
		
		/// <summary>
		/// 是否檢查成功
		/// </summary>
		/// <returns></returns>
		public bool Checked(Project.IProject project)
		{
			bool IsSuccess = true;
			//取得相關Manager
			VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
			ConnectManager connManager = (ConnectManager)project.GetManager("ConnectManager");
			
			//Outputpad物件
			WorkbenchService workbench = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad outputPad  = (IOutputPad) workbench.PadViewManager.FindViewByID("OutputPad");

			PropertyService propertyService = (PropertyService)ServiceManager.GetService("PropertyService");

			string uiLang = ServiceManager.WorkbenchService.UiLanguage;
			// The resource base name ends with the UI language string.
			rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.VariableChecked.Variable_" + uiLang,this.GetType().Assembly);

			// This is only an output target for ConvertToPlcAddress and is reused across
			// iterations.
			Device.PlcAddress address = PlcAddress.Empty ;
			foreach (Vallera.DalmeRio.Project.F7000.Variable row in varManager.GetVariables())
			{
				#region Check Connection
				Project.F7000.Connection conn = connManager.GetConnection(row.ConnectID);
				//無法取到連結資訊
				if (conn == null && row.ConnectID != Guid.Empty)
				{
					string errorMsg = string.Format(rm.GetString("Msg1"),row.Name);
					outputPad.Message(new ErrorMessage(errorMsg));
					IsSuccess = false;
				}
				#endregion
				else
				{
					IController pac = null;
					if (conn != null)
					{
						if (ControllerManager.Controller.Controllers.Contains(conn.PLC_ID))
							pac = ControllerManager.Controller[conn.PLC_ID];
					}
					else
					{
						// Variables without a connection are checked against the project's HMI
						// device controller.
						if (ControllerManager.Controller.Controllers.Contains(project.HmiDevice.ID))
							pac = ControllerManager.Controller[project.HmiDevice.ID];
					}
				
					//無效的Register String
					if (pac == null || !pac.ConvertToPlcAddress(row.RegisterString,row.Type,row.Length,ref address))
					{
						string errorMsg = string.Format(rm.GetString("Msg3"),row.Name);
						outputPad.Message(new ErrorMessage(errorMsg));
						IsSuccess = false;
					}
				}
			}
			
			// Failures only clear the flag, so every variable is checked and all errors are
			// reported in one pass.
			return IsSuccess;
		}
	}
}
