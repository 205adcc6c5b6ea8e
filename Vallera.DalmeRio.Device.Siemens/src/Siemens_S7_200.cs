/*
 * Controller for the S7-200 that edits a PlcAddress through its own dialog and hands block
 * planning to Communication.
 */
using System.Windows.Forms;
using System.Data;
using System.Collections;


namespace Vallera.DalmeRio.Device.Siemens
{
    public class Siemens_S7_200 : AbstractController
    {

        public Siemens_S7_200(int id, string company, string modelName, string file):base(id, company, modelName, file)
		{

		}
       
        public override System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, int type, ref PlcAddress address)
        {
            Siemens_S7_200_Dialog dlg = new Siemens_S7_200_Dialog(this, type);
            dlg.Address = address;
            DialogResult result = dlg.ShowDialog(owner);
            // The caller's address is replaced only when the dialog closes with OK; any other
            // result leaves it as passed in.
            if (result == DialogResult.OK)
            {
                address = dlg.Address;
            }
            return result;
        }

		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			// A new planner is made per call; it holds no state between calls.
			Communication Sim = new Communication();
			Sim.BuildBestCommunication(list, table);
		}

    }
}
