/*
 * Action that asks the active document to center its objects vertically. Run fetches the
 * WorkbenchService, casts its active document to IOrderEditing and calls VerticalLeanCenter on it.
 * UpdateState enables the action only while that cast succeeds.
 */
namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 排列物件垂直方向置中的功能
	/// </summary>
	public class ActVLeanCenter : AbstractAction
	{
		public ActVLeanCenter(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			IOrderEditing odr = ws.ActiveDocument as IOrderEditing;
			// If there is no active document, or it does not implement IOrderEditing, the run does
			// nothing.
			if (odr == null) return;

			odr.VerticalLeanCenter();
		}

		public override void UpdateState()
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			IOrderEditing odr = ws.ActiveDocument as IOrderEditing;
			if (odr == null) 
			{
				Enabled = false;
			}
			else 
			{
				Enabled = true;
			}
		}
	}
}
