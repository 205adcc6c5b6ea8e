using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 將選取的物件組成群組
	/// </summary>
	public class ActGroup : AbstractAction
	{
		public ActGroup(string actionID) : base(actionID)
		{
		}

		/// <summary>
		/// Does nothing unless the active document supports grouping; a group that was made marks
		/// the project unsaved.
		/// </summary>
		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IGroupEditing editor = ws.ActiveDocument as IGroupEditing;
			if (editor == null)
				return;

			if (editor.Group())
			{
				ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
				if (ps.CurrentProject != null)
					ps.CurrentProject.ProjectSaved = false;
			}
		}

		public override void UpdateState()
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			this.Enabled = ws.ActiveDocument is IGroupEditing;
		}
	}
}
