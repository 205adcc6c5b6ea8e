/*
 * Runs an offline simulation of the current project. While prj.Simulate(true) runs, the online
 * simulation, compile and download actions and this action are disabled. The finally block enables
 * all four again even if Simulate throws. At other times Enabled follows whether a project is
 * open, as reported by CurrentProjectChanged.
 */
using System;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command {
	/// <summary>
	/// Simulate function
	/// </summary>
	public class ActSimulate_Offline : AbstractAction {
		public ActSimulate_Offline(string actionID) : base(actionID) {
			this.Enabled = false;
			ProjectService ps = (ProjectService) ServiceManager.GetService("ProjectService");
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
		}

		public override void Run(object param) {
			ProjectService ps = (ProjectService) ServiceManager.GetService("ProjectService");
			IProject prj = ps.CurrentProject;
			if(prj == null)
				return;
			//set other ui disabled
			Owner["ActSimulate_Online"].Enabled = false;
			Owner["ActCompiler"].Enabled = false;
			Owner["ActDownload"].Enabled = false;
			this.Enabled = false;

			// Blocking call; the actions are re-enabled after it returns or throws.
			try {
				prj.Simulate(true);
			} finally {
				//enable other ui
				Owner["ActSimulate_Online"].Enabled = true;
				Owner["ActCompiler"].Enabled = true;
				Owner["ActDownload"].Enabled = true;
				this.Enabled = true;
			}
			// Reached only when Simulate returns normally, after the actions are enabled again.
			GC.Collect();	//強制回收
		}
		void ps_CurrentProjectChanged(object sender, EventArgs e) {
			ProjectService ps = (ProjectService)sender;
			this.Enabled = ps.CurrentProject != null;
		}
		/// <summary>
		/// Left empty, so Enabled changes only in the constructor, in Run and in the
		/// project-changed handler.
		/// </summary>
		public override void UpdateState() {
		}
	}
}
