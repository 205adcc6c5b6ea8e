/*
 * A workbench action that applies a horizontal right lean to the active document, but only when
 * that document supports order editing. Run and UpdateState test the active document in the same
 * way. The action is therefore enabled exactly when Run would act.
 */
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	public class ActHLeanRight : AbstractAction
	{
		public ActHLeanRight(string actionID) : base(actionID)
		{
		}
		
		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			
			IOrderEditing actView = ws.ActiveDocument as IOrderEditing;

			// Any other kind of document, or no document at all, is skipped without a message.
			if(actView==null)
				return;

			actView.HorizontalLeanRight();
		}
        
		public override void UpdateState()
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			IOrderEditing actView = ws.ActiveDocument as IOrderEditing;

			if(actView==null)
			{
				this.Enabled=false;
				return;
			}
			this.Enabled=true;
		}
	}
}
