/*
 * Toggles the docked search pad. Run shows the pad when unchecked and hides it when checked.
 * AddEventHandler_VisibleChanged subscribes the supplied handler to visibility changes of that
 * same pad through the pad view manager.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	public class ActShowSearchPad : AbstractAction
	{
		public ActShowSearchPad(string actionID):base(actionID)
		{
		}

		public override void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			if (!this.Checked)
			{
                ws.PadViewManager.ShowPadView("SearchPad");
			}
			else {
                ws.PadViewManager.HidePadView("SearchPad");
			}
		}

		public override void AddEventHandler_VisibleChanged(DevExpress.XtraBars.Docking.VisibilityChangedEventHandler e)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            ws.PadViewManager.AddEventHandler_VisibleChanged("SearchPad", e);
		}
	}
}
