/*
 * Pastes into the active document when it supports IBaseEditing. UpdateState enables the command
 * only when the editor reports that a paste is possible. A successful paste marks the current
 * project as unsaved.
 */
namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// 貼上物件的功能
	/// </summary>
	public class ActPaste : AbstractAction
	{
		public ActPaste(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			IBaseEditing editor = ws.ActiveDocument as IBaseEditing;
			// Documents that do not implement IBaseEditing are ignored, so the command does
			// nothing instead of failing.
			if (editor == null) return;

			// The project is flagged unsaved only when Paste returns true, so a failed or empty
			// paste leaves the save state unchanged.
			if (editor.Paste()) 
			{
				Vallera.DalmeRio.Service.ProjectService ps = (Vallera.DalmeRio.Service.ProjectService)Vallera.DalmeRio.Service.ServiceManager.GetService("ProjectService");
				if (ps.CurrentProject != null) 
				{
					ps.CurrentProject.ProjectSaved = false;
				}
			}
		}

		/// <summary>
		/// Enabled is false with no editable active document, otherwise it mirrors the editor's
		/// IsPaste answer.
		/// </summary>
		public override void UpdateState()
		{
			Vallera.DalmeRio.Service.WorkbenchService ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			IBaseEditing editor = ws.ActiveDocument as IBaseEditing;
			if (editor == null) 
			{
				this.Enabled = false;
			}
			else 
			{
				this.Enabled = editor.IsPaste();
			}		
		}
	}
}
