using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 將選取的群組解散
	/// </summary>
	public class ActUngroup : AbstractAction
	{
		public ActUngroup(string actionID) : base(actionID)
		{
		}

		/// <summary>
		/// Does nothing unless the active document supports grouping; a group that was broken up marks
		/// the project unsaved.
		/// </summary>
		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IGroupEditing editor = ws.ActiveDocument as IGroupEditing;
			if (editor == null)
				return;

			if (editor.Ungroup())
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
