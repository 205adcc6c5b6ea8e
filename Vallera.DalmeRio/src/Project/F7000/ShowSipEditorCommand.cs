/*
 * Brings forward the SipMapEditor already open for the project given as the parameter, or creates
 * and shows a new one when none is bound to it.
 */
using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Project.F7000
{
	public class ShowSipEditorCommand : ICommand
	{
		public ShowSipEditorCommand()
		{
		}


		public void Run(object param)
		{
			WorkbenchService _bench = (WorkbenchService) ServiceManager.GetService("WorkbenchService");

			Form[] windows = _bench.Forms;
			foreach( Form w in windows )
			{
				if( w is SipMapEditor )
				{
					SipMapEditor _editor = (SipMapEditor) w;
					if( _editor.IProject == (IProject) param )
					{
						 _bench.ShowDocument(w);
						return;
					}
				}
			}

			// The parameter must be an IProject; the cast throws otherwise.
			SipMapEditor _new = new SipMapEditor((IProject) param);
			_bench.ShowDocument(_new);
		}
	}
}
