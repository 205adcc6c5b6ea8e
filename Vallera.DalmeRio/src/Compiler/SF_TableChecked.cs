/*
 * Checks that a component is a usable table before compiling. When the source is not an SF_Table,
 * it writes a localized error to the output pad. It then also runs the base component check. The
 * result is false if either check fails.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.UI;
using System.ComponentModel;
using System.Resources;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_TableChecked : SF_ComponentChecked
	{
		#region Resource define

		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_Table.Resource.Check";
		#endregion Resource define

		public SF_TableChecked()
		{
		}
		/// <summary>
		/// 检测一个部件的可用性。
		/// </summary>
		/// <param name="project">工程</param>
		/// <param name="source">被检测部件。</param>
		/// <returns>true:没有错误；false:有错误。</returns>
		public override bool Checked(IProject project, BaseComponent source)
		{
			bool result = true;
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// The resource base name is the constant with the current UI language appended, so
			// each language needs its own resource set under that name.
			string ResName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager RM = new ResourceManager(ResName,GetType().Assembly);
			WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			IOutputPad op = ws.PadViewManager.FindViewByID("OutputPad") as IOutputPad;
			SF_Table com = source as SF_Table;
			if ( com == null ) 
			{
				string OutMsg = RM.GetString("ErrorMsg0");
				op.Message(new ComponentErrorMessage(OutMsg,project,source.GetScreen(),source));
				result = false;
			}

			// The base check runs even after the type error, so its messages are reported too, and
			// either failure makes the result false.
			if ( !base.Checked(project,source) )
				result = false;
			return result;
		}
	}
}
