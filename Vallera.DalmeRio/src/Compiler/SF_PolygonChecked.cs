/*
 * Checks a polygon component before compilation: a source of the wrong type gets a type-mismatch
 * message on the output pad and fails at once, and any other source is passed on to the base
 * check.
 */
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_PolygonChecked 的摘要描述。
	/// </summary>
	public class SF_PolygonChecked : SF_ComponentChecked
	{
		private WorkbenchService _ws;
		private IOutputPad _outputPad;
		private Component.SF_Polygon _component;

		public SF_PolygonChecked()
		{
			
		}

		public override bool Checked(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source)
		{
			bool isCheck=true;
			_ws=(WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad=(IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
			_component=source as Component.SF_Polygon;
			if(_component==null)
			{
				_outputPad.Message(new ComponentErrorMessage("物件型態不符!",project,source.GetScreen(),source));
				// Returning here means the base check never runs on a source of the wrong type, so
				// only the mismatch message is shown for it.
				return false;
			}
			if(!base.Checked(project, source))
			{
				isCheck=false;
			}
			return isCheck;
		}
	}
}
