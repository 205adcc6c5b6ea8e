/*
 * Opens the screen control editor for the project passed as param, showing an already open editor
 * for that same project instead of creating a second one.
 */
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	public class ShowScreenControlEditorCommand : ICommand 
	{
		public ShowScreenControlEditorCommand()
		{
	
		}

		#region ICommand 成員

		public void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			foreach(System.Windows.Forms.Form frm in ws.Forms)
			{
				if(frm is ScreenControlEditor)
				{
					ScreenControlEditor sce = (ScreenControlEditor) frm;
					// Editors are matched by reference equality on the project; a param that is
					// not an IProject makes the cast throw.
					if(sce.IProject == (IProject)param)
					{
						ws.ShowDocument(frm);
						return;
					}
				}
			}

			// Reached only when no open editor belongs to this project.
			ScreenControlEditor editor = new ScreenControlEditor((IProject)param);
			ws.ShowDocument(editor);
		}

		#endregion
	}
}
