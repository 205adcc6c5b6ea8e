/*
 * Opens the analog or digital alarm editor, chosen by the stored type, for the stored project. It
 * then focuses the entry with the stored id in the first open form that implements IAlarmEditor
 * and matches both that project and that type.
 */
using System;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// Summary description for CmdOpenAlarm.
	/// </summary>
	public class CmdOpenAlarm : ICommand
	{
		private IProject _project;
		private Guid _id;
		private AlarmEditorType _type;
		public CmdOpenAlarm(IProject project,AlarmEditorType type, Guid id)
		{
			_project = project;
			_id = id;
			_type = type;
		}

		public void Run(object param)
		{
			WorkbenchService workbench = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			
			ICommand cmd = null;
			
			if (_type == AlarmEditorType.Analogy)
			{
				cmd = new ShowAnalogyAlarmEditorCommand();
				cmd.Run(_project);
			}
			else
			{
				cmd = new ShowDigitalAlarmEditorCommand();
				cmd.Run(_project);
			}

			// Only the first matching editor is focused, and nothing happens if no form matches.
			Form[] forms = workbench.Forms;
			foreach(Form fm in forms)
			{
				IAlarmEditor editor = fm as IAlarmEditor;
				if (editor != null && editor.Project == _project && editor.AlarmEditorType == _type)
				{
					editor.SetFocused(_id);
					break;
				}
			}
		}
	}
}
