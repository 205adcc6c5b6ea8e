/*
 * Opens the password editor for the project passed as the command parameter, bringing forward an
 * existing editor for that project instead of creating a second one.
 */
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Shows the password editor of a project.
	/// </summary>
	public class ShowPasswordEditorCommand : ICommand
	{
        public ShowPasswordEditorCommand()
		{
		}

		#region Run
		/// <summary>
		/// ¦¹Function­n¡G§PÂ_·í«e¸Ì­±¥»¨­¦³¨S¦³ªº®É­Ô¡Aadd®É¤£­Ó®É~Š³\¨ÎÃö³¬right?
		/// </summary>
		/// <param name="param">·í§Úªº¤u¨ãªÌ¸Ìªº¯S§O¦r¦ê</param>
		public void Run(object param)
		{
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			// Editors are matched by project reference, so each project gets at most one editor
			// opened through this command.
			foreach(Form f in ws.Forms)
			{
				if(f is PassWordEditor)
				{
                    PassWordEditor d = (PassWordEditor)f;
					if(d.IProject == (IProject)param)
					{
						ws.ShowDocument(f);
						return;
					}
				}
			}

            // No editor for this project is open, so a new one is created and shown.
            PassWordEditor ed = new PassWordEditor((IProject)param);
            ws.ShowDocument(ed);
		}

		#endregion

	}
}
