using System;
using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// Shows one variable: focused in an open variable editor of the project, otherwise in the
	/// variable dialog.
	/// </summary>
	public class CmdOpenVariable : ICommand
	{
		private IProject _project;
		private Guid _id;

		public CmdOpenVariable(IProject project, Guid id)
		{
			_project = project;
			_id = id;
		}

		public void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			foreach (Form f in ws.Forms)
			{
				IVariableEditor editor = f as IVariableEditor;
				if (editor != null && editor.Project == _project)
				{
					ws.ShowDocument(f);
					editor.SetFocused(_id);
					return;
				}
			}
			using (VariableEditorDialog dialog = new VariableEditorDialog(_project))
			{
				dialog.CorrIndex = _id;
				dialog.ShowDialog(Form.ActiveForm);
			}
		}
	}
}
