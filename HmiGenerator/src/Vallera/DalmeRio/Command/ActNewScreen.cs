/*
 * Keeps the new-screen command enabled only while a project is open, by listening to the project
 * service's project-change event.
 */
using System;

using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 建立一新畫面的功能。
	/// </summary>
	public class ActNewScreen : AbstractAction
	{
		public ActNewScreen(string actionID) : base(actionID)
		{
			ProjectService ps = (ProjectService)ServiceManager.GetService("ProjectService");
			// Subscribing in the constructor means the command's Enabled state follows every later
			// project switch without polling.
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);

		}

		public override void Run(object param)
		{
		}
		#region Event Handler

		/// <summary>
		/// 目前專案改變時的事件處理函式
		/// </summary>
		private void ps_CurrentProjectChanged(object sender, EventArgs e)
		{
			ProjectService ps = (ProjectService)sender;
			// When the project is closed (null) the command is disabled; opening any project
			// enables it again.
			if (ps.CurrentProject == null) 
			{
				Enabled = false;
			}
			else 
			{
				Enabled = true;
			}
		}
		#endregion
	}
}
