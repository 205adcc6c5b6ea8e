/*
 * Checks a picture component before compilation; the result comes from base.Checked alone.
 */
using System.Resources;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;


namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_PictureChecked 的摘要描述。
	/// </summary>
	public class SF_PictureChecked : SF_ComponentChecked
	{
		private WorkbenchService _ws;
		private IOutputPad _outputPad;

		private Component.SF_Picture _component;


		public SF_PictureChecked()
		{
			
		}

		public override bool Checked(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source)
		{
			bool isCheck=true;
			// The service, output pad and cast component are stored in fields on every call, so
			// they hold whatever the most recent Checked call found.
			_ws=(WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad=(IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
			_component=source as Component.SF_Picture;

			if(!base.Checked(project, source))
			{
				isCheck=false;
			}

			return isCheck;
		}
	}
}
