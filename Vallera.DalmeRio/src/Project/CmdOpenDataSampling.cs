/*
 * Command that opens a project's data-sampling editor and selects one sampling entry in it. Run
 * first runs the show-editor command for the project. It then searches the workbench forms for a
 * data-sampling editor bound to the same project and calls SetFocused with the stored ID.
 */
using System;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// CmdOpenDataSampling 的摘要描述。
	/// </summary>
	public class CmdOpenDataSampling : Vallera.DalmeRio.Command.ICommand
	{
		private Vallera.DalmeRio.Project.IProject _project;
		private System.Guid _id;
		public CmdOpenDataSampling(Vallera.DalmeRio.Project.IProject project,System.Guid id)
		{
			_project = project;
			_id = id;
		}
		#region ICommandTest Members

		public void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			ICommand cmd=null;
			cmd = new Vallera.DalmeRio.Project.F7000.ShowDataSamplingEditorCommand();
			cmd.Run(_project);

			System.Windows.Forms.Form[] f = ws.Forms;

			foreach (System.Windows.Forms.Form frame in f)
			{
				Vallera.DalmeRio.Project.F7000.IDataSamplingEditor form = frame as Vallera.DalmeRio.Project.F7000.IDataSamplingEditor;
				// This is a reference comparison, so only an editor opened for this exact project
				// object qualifies. The loop stops at the first match, and if no form matches,
				// nothing is focused.
				if(form != null && form.Project == _project)
				{
					form.SetFocused(_id);
					break;
				}
			}

		}
		#endregion
	}
}
