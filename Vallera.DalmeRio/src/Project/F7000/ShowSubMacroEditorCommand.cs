/*
 * Brings up the sub-macro editor for the project passed as the parameter. It scans the workbench
 * forms for a SubMacroView whose Project is that same project and shows it again. If none is
 * found, it opens a new view, so repeated runs reuse one view per project.
 */
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Project.F7000
{
	#region ShowSubMacro

	/// <summary>
	/// ShowSubMacroEditorCommand
	/// </summary>
	public class ShowSubMacroEditorCommand : ICommand
	{
		#region Constructors

		public ShowSubMacroEditorCommand()
		{
		}

		#endregion

		#region ICommand implement

		public void Run( object param )
		{
			Service.WorkbenchService wbs = ( Service.WorkbenchService )Service.ServiceManager.GetService( "WorkbenchService" );
			foreach ( System.Windows.Forms.Form form in wbs.Forms )
				if ( form is SubMacroView )
				{
					SubMacroView smv = ( SubMacroView )form;
					if ( smv.Project == ( IProject )param )
					{
						wbs.ShowDocument( form );
						return;
					}
				}
			wbs.ShowDocument(new SubMacroView( ( IProject )param ) );
		}

		#endregion
	}

	#endregion
}
