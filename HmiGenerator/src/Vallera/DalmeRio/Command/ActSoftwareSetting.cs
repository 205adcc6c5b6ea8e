/*
 * Shows the settings dialog modally over the active form and disposes it once it closes, whatever
 * the result.
 */
using System.Windows.Forms;

using Vallera.DalmeRio.Dialogue;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Opens the designer's settings.
	/// </summary>
	public class ActSoftwareSetting : AbstractAction
	{
		public ActSoftwareSetting(string actionID) : base(actionID)
		{
		}

		public override void Run(object param)
		{
			SoftwareSettingDialog dlg = new SoftwareSettingDialog();
			dlg.ShowDialog(Form.ActiveForm);
			dlg.Dispose();
		}
	}
}
