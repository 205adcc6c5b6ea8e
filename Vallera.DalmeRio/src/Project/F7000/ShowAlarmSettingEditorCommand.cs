/*
 * Shows the alarm setting editor for the project passed to Run. If an editor is already open for
 * that same project instance it is reused; otherwise a new one is created and shown.
 */
using Vallera.DalmeRio.Command;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// 啟動 Alarm Setting 視窗
	/// </summary>
	public class ShowAlarmSettingEditorCommand:ICommand
	{

		public ShowAlarmSettingEditorCommand()
		{
		}
		public void Run(object param)
		{
			//show gui
			WorkbenchService svc=(WorkbenchService)ServiceManager.GetService("WorkbenchService");

			// param must be an IProject; the cast throws InvalidCastException otherwise.
			IProject m=(IProject)param;
			Form[] ar=svc.Forms;
			foreach(Form f in ar)
			{
				if(f is AlarmSettingEditor)
				{
					AlarmSettingEditor ce=(AlarmSettingEditor)f;
					if(ce.IProject==m)
					{
						svc.ShowDocument(f);
						return;
					}
				}
			}
			AlarmSettingEditor newFrm=new AlarmSettingEditor(m);
			svc.ShowDocument(newFrm);			
		}
	}
}
