using System.Windows.Forms;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Shows the product name, version and copyright of AppConfig.xml.
	/// </summary>
	public class ActShowVersion : AbstractAction
	{
		public ActShowVersion(string actionID):base(actionID)
		{
		}

		public override void Run(object param)
		{
			// The as-cast gives null instead of throwing when the value is not a string.
			string product = AppConfigService.Properties["ProductName"] as string;
			string text = string.Format("{0}\nProduct Version:{1}\n{2}",
				product,
				AppConfigService.Properties["VersionString"],
				AppConfigService.Properties["Copyright"]);

			XtraMessageBox.Show(Form.ActiveForm, text, product, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
