/*
 * Command that, while a project is open, shows a search dialog and, on OK, opens the search pad.
 * Enabled follows whether a project is open; it is set both when the project service raises
 * CurrentProjectChanged and when UpdateState runs.
 */
using System;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Asks for the search text and range; the project lists what it finds in the search pad,
	/// which is shown afterwards.
	/// </summary>
	public class ActSearch : AbstractAction
	{
		public ActSearch(string actionID):base(actionID)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
		}

		public override void Run(object param)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			// Run can be called directly, so a missing project is checked here as well as through
			// Enabled.
			if (ps.CurrentProject == null)
				return;

			SearchDialog dlg = new SearchDialog();
			// Cancelling the dialog leaves the search pad as it is.
			if (dlg.ShowDialog(Form.ActiveForm) != DialogResult.OK)
				return;

			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ws.PadViewManager.ShowPadView("SearchPad");
		}

		void ps_CurrentProjectChanged(object sender, EventArgs e)
		{
			ProjectService ps = (ProjectService)sender;
			this.Enabled = ps.CurrentProject != null;
		}

		public override void UpdateState()
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			this.Enabled = ps.CurrentProject != null;
		}
	}
}
