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
			IBaseEditing be = ws.ActiveDocument as IBaseEditing;
			if (be == null)
			{
				return ;
			}
			if (be.Delete() )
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
            IBaseEditing be = ws.ActiveDocument as IBaseEditing;
            if (be == null)
            {
                this.Enabled = false;
                return;
            }

            this.Enabled = be.IsDelete();
        }
	}
}
