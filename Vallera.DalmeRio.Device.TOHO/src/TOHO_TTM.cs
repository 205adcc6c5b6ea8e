/*
 * Controller for this model: it edits an address through TOHO_TTM_Dialog and hands communication
 * planning to Communication.
 */
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Device.TOHO
{
	public class TOHO_TTM : AbstractController
	{
		public TOHO_TTM(int id, string company, string modelName, string file) : base(id, company, modelName, file)
		{
		}

		/// <summary>
		/// address is replaced only when the dialog returns OK.
		/// </summary>
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			TOHO_TTM_Dialog dialog = new TOHO_TTM_Dialog(this, type);
			dialog.Address = address;
			DialogResult result= dialog.ShowDialog(owner);
			if(result == DialogResult.OK)
				address = dialog.Address;
			return result;
		}



        /// <summary>
        /// A new Communication is created on each call; it holds no fields, so nothing carries over
        /// between calls.
        /// </summary>
        public override void BuildBestCommunication(ArrayList list, System.Data.DataTable table)
        {
            Communication mc = new Communication();
            mc.BuildBestCommunication(list, table);
        }
    }
}
