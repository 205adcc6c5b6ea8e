/*
 * A Mitsubishi FX BD controller that hands block building to Communication and edits a PLC address
 * through its own dialog.
 */
namespace Vallera.DalmeRio.Device.Mitsubishi
{
	using System.Collections;
	using System.Data;
	using System.Windows.Forms;
	
	public class Mitsubishi_FX_BD : AbstractController
	{
		public Mitsubishi_FX_BD(int id, string company, string modelName, string file) : 
				base(id, company, modelName, file)
		{
		}
		
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			Communication comm = new Communication();
			comm.BuildBestCommunication(list, table);
		}
		
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			Mitsubishi_FX_BD_Dialog dialog = new Mitsubishi_FX_BD_Dialog(this, type);
			dialog.Address = address;
			DialogResult result = dialog.ShowDialog(owner);
			if (result == DialogResult.OK)
			{
				// The address is copied back only on OK, so cancelling leaves the caller's value
				// unchanged.
				address = dialog.Address;
			}
			return result;
		}
	}
}
