/*
 * Brings up the image view for the project passed to Run. It first scans the workbench's open
 * forms for a PrjImageViewForm already bound to that project and shows that form instead of
 * opening a second one; a new form is created and shown only when no match is found.
 */
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// 開啟 ProjectImageEditor 動作
	/// </summary>
	public class ShowProjectImageEditorCommand : ICommand
	{
		/// <summary>
		/// 建構式
		/// </summary>
		public ShowProjectImageEditorCommand()
		{
		}

		/// <summary>
		/// 執行此動作
		/// </summary>
		/// <param name="param">傳入之參數</param>
		public void Run(object param)
		{
            var ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            var project = (IProject)param;
            Form[] vfs = ws.Forms;
            foreach(Form f in vfs)
            {
                if(f is PrjImageViewForm)
                {
                    // Both sides are IProject interface references, so == compares object
                    // identity: only the very same project instance counts as a match.
                    if(((PrjImageViewForm)f).Project == project)
                    {
                        ws.ShowDocument(f);
                        return;
                    }
                }
            }
            var frm = new PrjImageViewForm(project);
            ws.ShowDocument(frm);
		}
	}
}
