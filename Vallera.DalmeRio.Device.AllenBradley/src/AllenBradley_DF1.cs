/*
 * Plugs one controller model into the device framework. It opens this controller's address dialog
 * to edit a PlcAddress, and passes communication planning to a new Communication instance.
 */
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Device.AllenBradley;

namespace Vallera.DalmeRio.Device.AllenBradley
{
	public class AllenBradley_DF1 : AbstractController
	{
		public AllenBradley_DF1(int id, string company, string modelName, string file)
			: base(id, company, modelName, file)
		{
		}

		/// <summary>
		/// The caller's address is overwritten only when the dialog returns OK; any other result
		/// leaves it as passed in.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			AllenBradley_DF1_Dialog dlg = new AllenBradley_DF1_Dialog(this, type);
			dlg.Address = address;
			DialogResult ret = dlg.ShowDialog(owner);
			if (ret == DialogResult.OK)
				address = dlg.Address;
			return ret;
		}

		public override void BuildBestCommunication(System.Collections.ArrayList list, DataTable table)
		{
			Communication comm = new Communication();
			comm.BuildBestCommunication(list, table);
		}
	}
}
