/*
 * Controller for this PLC model. It opens the address dialog and copies the edited address back
 * only when the dialog returns OK. It delegates communication planning to a fresh Communication
 * instance.
 */
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Data;

namespace Vallera.DalmeRio.Device.OEMax
{
	/// <summary>
	/// OEMax_NX7
	/// </summary>
	public class OEMax_NX7 : AbstractController
	{    
		public OEMax_NX7(int id, string company, string modelName, string file):
			base(id,company,modelName,file)
		{
		}
		
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			OEMax_NX7_Dialog dlg = new OEMax_NX7_Dialog(this, type);
			dlg.PlcAssress = address;
			DialogResult rslt = dlg.ShowDialog(owner);
			if (rslt == DialogResult.OK)
				address = dlg.PlcAssress;
			return rslt;
		}

		public override void BuildBestCommunication(ArrayList list,DataTable table)
		{
			Communication x = new Communication();
			x.BuildBestCommunication(list,table);
		}
	}
}
