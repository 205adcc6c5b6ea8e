using System;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Command {
	/// <summary>
	/// Compile function: checks the current project and writes the Output files; the messages go
	/// to the output pad.
	/// </summary>
	public class ActCompiler : AbstractAction {
		/// <summary>
		/// Starts disabled and follows the current project, enabled only while one is open.
		/// </summary>
		public ActCompiler(string actionID) : base(actionID) {
			this.Enabled = false;
			ProjectService ps = (ProjectService) ServiceManager.GetService("ProjectService");
			ps.CurrentProjectChanged += new EventHandler(ps_CurrentProjectChanged);
		}

		public override void Run(object param) {
			ProjectService ps = (ProjectService) ServiceManager.GetService("ProjectService");
			IProject prj = ps.CurrentProject;
			if(prj == null)
				return;
			// Simulate and download use the Output folder, so they wait until the compile ends.
			Owner["ActSimulate_Offline"].Enabled = false;
			Owner["ActSimulate_Online"].Enabled = false;
			Owner["ActDownload"].Enabled = false;
			this.Enabled = false;

			prj.Compiler();

			Owner["ActSimulate_Offline"].Enabled = true;
			Owner["ActSimulate_Online"].Enabled = true;
			Owner["ActDownload"].Enabled = true;
			this.Enabled = true;
			GC.Collect();
		}
		void ps_CurrentProjectChanged(object sender, EventArgs e) {
			ProjectService ps = (ProjectService)sender;
			this.Enabled = ps.CurrentProject != null;
		}
		public override void UpdateState() {
		}
	}
}
