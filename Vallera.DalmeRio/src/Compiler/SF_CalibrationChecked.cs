/*
 * Checks a calibration component at compile time: a source that is not an SF_Calibration gets an
 * error on the output pad and fails, while any other source passes only if the base component
 * check passes.
 */
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// 校正元件檢查器
	/// </summary>
	public class SF_CalibrationChecked : SF_ComponentChecked
	{
		/// <summary>
		/// 工作台服務
		/// </summary>
		private WorkbenchService _ws = null ;
		/// <summary>
		/// 輸出窗體
		/// </summary>
		private IOutputPad _outputPad = null ;
		/// <summary>
		/// 校正元件
		/// </summary>
		private SF_Calibration _component;
		public SF_CalibrationChecked()
		{

		}
		public override bool Checked( IProject project , BaseComponent source )
		{
			bool result = true;
			// The service and output pad are looked up again on every call and stored in fields,
			// replacing values from earlier calls.
			_ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService") ;
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad") ;
			_component = source as SF_Calibration;
			if( _component == null ) 
			{
				// The error message carries the project, the source's screen and the source
				// itself.
				_outputPad.Message( new ComponentErrorMessage("物件型態不符!",project,source.GetScreen(),source));
				return false;
			}
			if(!base.Checked(project,source))
			{
				result = false;
			}
			return result;
		}
	}
}
