/*
 * Toggles the docked output pad: Run shows it while the action is unchecked and hides it while
 * checked, so Checked decides the direction. AddEventHandler_VisibleChanged passes the given
 * handler to the pad manager, to be called when the output pad's visibility changes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	public class ActShowOutputPad : AbstractAction
	{
		public ActShowOutputPad(string actionID):base(actionID)
		{
		}

		public override void Run(object param)
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

            if (!this.Checked) {
                ws.PadViewManager.ShowPadView("OutputPad");
            }
            else {
                ws.PadViewManager.HidePadView("OutputPad");
            }
		}

		public override void AddEventHandler_VisibleChanged(DevExpress.XtraBars.Docking.VisibilityChangedEventHandler e)
		{
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            ws.PadViewManager.AddEventHandler_VisibleChanged("OutputPad", e);
		}
	}
}
