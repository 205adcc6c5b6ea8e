/*
 * Opens the digital alarm editor for the project passed as the parameter, first reusing any open
 * editor bound to that same project instance, so repeated runs bring back the same window instead
 * of a new one.
 */
using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Project.F7000
{
	public class ShowDigitalAlarmEditorCommand : ICommand
	{
		public ShowDigitalAlarmEditorCommand()
		{
		}


		public void Run(object param)
		{
			WorkbenchService _bench = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			
			IProject iproject = (IProject) param;
		
			Form[] windows = _bench.Forms;
			foreach( Form w in windows )
			{
			  if( w is DigitalAlarmEditor )
			  {
				 DigitalAlarmEditor _editor = (DigitalAlarmEditor) w;
				 if( _editor.Project == iproject )
				 {
					 _bench.ShowDocument(w);
					 return;
				 }
			  }
			}

			DigitalAlarmEditor _new = new DigitalAlarmEditor(iproject);
			_bench.ShowDocument(_new);
		}
	}
}
