/*
 * Omron controller. ShowDialog edits an address in Omron_C_Dialog and returns it through ref only
 * when the user confirms with OK. BuildBestCommunication hands the item list and table to
 * Communication_Omron_CJ.
 */
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Vallera.DalmeRio.Service;



namespace Vallera.DalmeRio.Device.Omron
{
	public class Omron_C:AbstractController
	{
		public Omron_C(int id,string company,string modelName,string file):base(id, company, modelName, file)
		{
			
		}

		public override System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, int type, ref Vallera.DalmeRio.Device.PlcAddress address)
		{
			Omron_C_Dialog dialog = new Omron_C_Dialog(this, type);
			dialog.Address = address;
			System.Windows.Forms.DialogResult result = dialog.ShowDialog(owner);
			if (result == DialogResult.OK)
			{
				address = dialog.Address;
			}
			return result;
		}

		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
                // The planner has no fields, so a new one per call carries no state between calls.
                Communication_Omron_CJ communication = new Communication_Omron_CJ();
                communication.BuildBestCommunication(list, table);
		}
	}
}
