/*
 * Adapts the HMI_F7000 device to the AbstractController base: it passes its construction arguments
 * straight to the base and edits a PlcAddress by showing HMI_F7000_Dialog modally.
 */
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.HMI_F7000
{
    public class HMI_F7000 : AbstractController
    {
        public HMI_F7000(int id, string company, string modelName, string file)
            : base (id, company, modelName, file)
        {
        }

        public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
        {
            HMI_F7000_Dialog dialog = new HMI_F7000_Dialog(this, type);
            dialog.Address = address;
            DialogResult result = dialog.ShowDialog(owner);
            // The caller's address variable is reassigned from the dialog only on OK; on Cancel or
            // any other result it keeps what it held.
            if (result == DialogResult.OK)
            {
                address = dialog.Address;
            }
            return result;
        }

        public override void BuildBestCommunication(System.Collections.ArrayList list, System.Data.DataTable table)
        {
        }
    }
}
