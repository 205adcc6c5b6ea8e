/*
 * Redo command for the active document. It acts only when the document supports undo and redo and
 * a step is available; it redoes that step and then marks the current project unsaved. UpdateState
 * disables the action when there is nothing to redo or the document has no undo support.
 */
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	public class ActRedo : AbstractAction
	{
		public ActRedo(string actionID):base(actionID)
		{
		}

		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			IUndoRedo editor = ws.ActiveDocument as IUndoRedo;
			if( editor == null ) {
				return;
			}
			
			if (editor.CanRedo()) {
				editor.Redo();
				ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
				if (ps.CurrentProject != null) {
					ps.CurrentProject.ProjectSaved = false;
				}
			}
		}

		public override void UpdateState()
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			IUndoRedo editor = ws.ActiveDocument as IUndoRedo;
			if( editor == null ) {
				Enabled = false;
				return;
			}
			
			Enabled = editor.CanRedo();
		}
	}
}
