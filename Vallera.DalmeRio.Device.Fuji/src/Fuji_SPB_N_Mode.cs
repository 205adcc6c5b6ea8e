/*
 * Controller for the Fuji SPB N-mode device, built on AbstractController: it opens its own
 * addressing dialog and hands communication setup to Communication_SPB_N_Mode.
 */
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.Fuji
{
    public class Fuji_SPB_N_Mode : AbstractController
    {
        public Fuji_SPB_N_Mode(int id, string company, string modelName,
            string file) : base(id, company, modelName, file)
        {
        }

        #region IController 成員

        /// <summary>
        /// The caller's address is replaced only when the dialog returns OK; any other result
        /// leaves it unchanged and is returned as is.
        /// </summary>
        public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
        {
            Fuji_SPB_N_Mode_Dialog dlg = new Fuji_SPB_N_Mode_Dialog(this, type);
            dlg.Address = address;
            DialogResult dr = dlg.ShowDialog(owner);
            if (dr == DialogResult.OK)
            {
                address = dlg.Address;
            }
            return dr;
        }

        /// <summary>
        /// Delegates to a new Communication_SPB_N_Mode, passing list and table straight through.
        /// </summary>
        public override void BuildBestCommunication(ArrayList list, DataTable table)
        {
            Communication_SPB_N_Mode suit = new Communication_SPB_N_Mode();
            suit.BuildBestCommunication(list, table);
        }

        #endregion
    }
}
