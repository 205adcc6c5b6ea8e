/*
 * Master_K controller that edits addresses through Master_K_Dialog and leaves read-block planning
 * to Communication.
 */
using System.Windows.Forms;

using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Device.LG
{
    public class Master_K : AbstractController
    {
        public Master_K(int id, string company, string modelName, string file)
            : base(id, company, modelName, file)
        {
        }
        public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
        {
            Master_K_Dialog d = new Master_K_Dialog(this, type);
            d.Address = address;

            DialogResult result = d.ShowDialog(owner);

            // The caller's address is replaced only when the dialog returns OK.
            if (result == DialogResult.OK)
                address = d.Address;

            return result;
        }

        public override void BuildBestCommunication(System.Collections.ArrayList list, System.Data.DataTable table)
        {
            Communication communication = new Communication();
            communication.BuildBestCommunication(list, table);
        }
    }
}
