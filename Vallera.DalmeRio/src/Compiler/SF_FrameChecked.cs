/*
 * Checks a frame component's Enter and Leave macros by translating each one into a throwaway
 * memory stream. Each failure goes to the output pad with a localized message. Both events are
 * always checked, so a frame with two bad macros yields two messages and a false result.
 */
using System.IO;
using System.Data;
using System.Collections;
using System.Resources;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;



namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// 框元件的錯誤檢查
	/// </summary>
	public class SF_FrameChecked : BaseComponentChecked
	{
		#region 私用欄位

		private WorkbenchService _ws;
		private	IOutputPad _outputPad;
		private SF_Frame _component;
		#endregion
		
		#region 建構子

		public SF_FrameChecked()
		{
		}

		#endregion


		#region 私用方法
		/// <summary>
		/// Only whether the translation succeeds matters here. The bytes written to the stream are
		/// discarded when it is closed, and varList is not read afterwards. The stream is closed on
		/// both the failure path and the success path.
		/// </summary>
		public virtual bool CheckMacro(IProject project, SF_Frame source, string eventID)
		{
			MemoryStream stream = new MemoryStream();
			Prop_Event p=null;
			ArrayList varList = new ArrayList();
			MacroManager manager = MacroManager.GetMacroManager;

			p = source.PropEventTable.GetEvent(eventID);
			if(!manager.MacroMacroTranslate(0,p.MacroCode, varList, stream))
			{
				stream.Close();
				return false;
			}
			stream.Close();
			return true;
		}

		#endregion

		#region 實作 IChecked 介面
		public override bool Checked(IProject project, Component.BaseComponent source)
		{
			_ = (IPropertyService) ServiceManager.GetService("PropertyService");
			_ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad) _ws.PadViewManager.FindViewByID("OutputPad"); 
	
			string UiLanguage = (string) ServiceManager.WorkbenchService.UiLanguage;
			// The resource base name ends in the current UI language, so Msg0 and Msg1 come from
			// that language's table. Each message takes the component name as its only format
			// argument.
			ResourceManager rm=new ResourceManager("Vallera.DalmeRio.Component.SF_Frame.Resource.Checked_"+UiLanguage, this.GetType().Assembly);

			bool pass=true;
			_component = source as SF_Frame;
	
			// 檢查進入巨集是否正常
			if (!this.CheckMacro(project, _component, "Enter"))
			{
				string errMsg = string.Format(rm.GetString("Msg0"),_component.Name);
				_outputPad.Message(new ComponentErrorMessage(errMsg, project, source.GetScreen(), source));
				pass=false;
			}
			// 檢查離開巨集是否正常
			if (!this.CheckMacro(project, _component, "Leave"))
			{
				string errMsg = string.Format(rm.GetString("Msg1"),_component.Name);
				_outputPad.Message(new ComponentErrorMessage(errMsg, project, source.GetScreen(), source));
				pass=false;
			}
			return pass;
		}
		#endregion
	}
}
