/*
 * Opens the AnalogyAlarmEditor for the IProject passed to Run. If the workbench already holds such
 * an editor for that project, that window is shown instead of a second one being created.
 */
using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Project.F7000
{
	public class ShowAnalogyAlarmEditorCommand : ICommand
	{
		public ShowAnalogyAlarmEditorCommand()
		{
		}


		public void Run(object param)
		{
			WorkbenchService _bench = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			
			IProject iproject = (IProject) param;
		
			Form[] windows = _bench.Forms;
			foreach( Form w in windows )
			{
			  if( w is AnalogyAlarmEditor )
			  {
				 AnalogyAlarmEditor _editor = (AnalogyAlarmEditor) w;
				 // Matches by reference, so only an editor built for this same project object is
				 // reused.
				 if( _editor.Project == iproject )
				 {
					 _bench.ShowDocument(w);
					 return;
				 }
			  }
			}

			AnalogyAlarmEditor _new = new AnalogyAlarmEditor(iproject);
			_bench.ShowDocument(_new);
		}
	}
}
