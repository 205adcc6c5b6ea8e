/*
 * Command that asks the active document, through IOrderEditing, to give the selected objects one
 * size. While the active document does not implement that interface, the command is disabled and
 * Run returns without doing anything.
 */
namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 調整物件同樣的大小
	/// </summary>
	public class ActSameSize : AbstractAction
	{
		public ActSameSize(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			IOrderEditing odr = ws.ActiveDocument as IOrderEditing;
			if (odr == null) return;

			odr.SameSize();
		}

		public override void UpdateState()
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			IOrderEditing odr = ws.ActiveDocument as IOrderEditing;
			// With no active document the as-cast also gives null, which disables the command.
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
