/*
 * Opens the connection manual PDF for the current UI language from the Manual folder under the
 * program directory, using the shell's default handler. A missing file shows a warning and nothing
 * opens; with UiLanguage en the file is Manual\en\ConnectionManual_en.pdf.
 */
using System.IO;
using System.Windows.Forms;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;
namespace Vallera.DalmeRio.Command
{
	public class ActOpenConnectManual : AbstractAction
	{
		public ActOpenConnectManual(string actionID) : base(actionID)
		{
		}
		
		public override void Run(object param)
		{
			string filePath = Application.StartupPath + @"\Manual\" +ServiceManager.WorkbenchService.UiLanguage
					+ @"\ConnectionManual_" + ServiceManager.WorkbenchService.UiLanguage + ".pdf";

			if (!File.Exists(filePath))
			{
				MessageBox.Show("The system cannot find the file specified", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			System.Diagnostics.Process.Start(filePath);
		}

	}
}
