/*
 * Asks the active document, through IBaseEditing, to delete, and marks the current project unsaved
 * when that delete succeeds. UpdateState enables the action only when the active document supports
 * IBaseEditing and its IsDelete reports true. Run does nothing if the active document lacks that
 * interface.
 */
using System;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
namespace Vallera.DalmeRio.Command
{
	public class ActDelete : AbstractAction
	{
		public ActDelete (string actionID)
			:base(actionID)
		{

		}

		public override void Run(object param)
		{
            WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			IBaseEditing editor = ws.ActiveDocument as IBaseEditing;
			if (editor == null)
			{
				return ;
			}
			// Only a delete that reports success marks the project unsaved. When no project is
			// open, the flag is skipped.
			if (editor.Delete() )
			{
				ProjectService projectService = ServiceManager.GetService("ProjectService") as ProjectService;
				if (projectService.CurrentProject != null)
				{
					projectService.CurrentProject.ProjectSaved = false;
				}
			}
            GC.Collect();
		}

        public override void UpdateState()
        {
            WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
            IBaseEditing editor = ws.ActiveDocument as IBaseEditing;
            if (editor == null)
            {
                this.Enabled = false;
                return;
            }

            this.Enabled = editor.IsDelete();
        }
	}
}
