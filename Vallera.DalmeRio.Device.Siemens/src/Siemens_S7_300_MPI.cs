/*
 * Controller for the S7-300 over MPI that edits a PlcAddress through its own dialog and passes
 * block planning to Communication_S7_300_MPI.
 */
using System.Windows.Forms;
using System.Data;
using System.Collections;


namespace Vallera.DalmeRio.Device.Siemens
{
    public class Siemens_S7_300_MPI : AbstractController
    {

        public Siemens_S7_300_MPI(int id, string company, string modelName, string file):base(id, company, modelName, file)
		{
            
		}
       
        public override System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, int type, ref PlcAddress address)
        {
            Siemens_S7_300_MPI_Dialog dlg = new Siemens_S7_300_MPI_Dialog(this, type);
            dlg.Address = address;
            DialogResult result = dlg.ShowDialog(owner);
            // Only an OK result copies the edited address back to the caller; cancelling leaves
            // the passed-in address unchanged.
            if (result == DialogResult.OK)
            {
                address = dlg.Address;
            }
            return result;
        }

		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			// The planner has no fields, so a fresh instance per call is enough.
			Communication_S7_300_MPI Sim = new Communication_S7_300_MPI();
			Sim.BuildBestCommunication(list, table);
		}

    }
}
