namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 移動物件往上一層
	/// </summary>
	public class ActMoveToUp : AbstractAction
	{
		public ActMoveToUp(string actionID) : base(actionID)
		{
		}

		/// <summary>
		/// Does nothing when the active document does not support layer edits.
		/// </summary>
		public override void Run(object param)
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			ILayerEditing layer = ws.ActiveDocument as ILayerEditing;
			if (layer == null) return;

			layer.MoveToUp();
		}

		/// <summary>
		/// Enabled only while the active document supports layer edits.
		/// </summary>
		public override void UpdateState()
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			ILayerEditing layer = ws.ActiveDocument as ILayerEditing;
			if (layer == null) 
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
