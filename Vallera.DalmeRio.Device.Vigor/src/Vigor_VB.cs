/*
 * Controller for this device family. ShowDialog opens Vigor_VB_Dialog to edit a PlcAddress, and
 * BuildBestCommunication passes the request rows to a new Communication optimizer.
 */
using System.Windows.Forms;
using System.Data;
using System.Collections;

namespace Vallera.DalmeRio.Device.Vigor
{
	/// <summary>
	/// AbstractController 派生類別。
	/// </summary>
	public class Vigor_VB:AbstractController
    {

		public Vigor_VB(int id,string company,string modelName,string file):base(id,company,modelName,file)
		{   
		}
          
        /// <summary>
        /// type selects the data type the dialog offers devices for. address is replaced only when
        /// the dialog returns OK.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, int type, ref PlcAddress address)
        {
            Vigor_VB_Dialog dlg=new Vigor_VB_Dialog(this,type);

            dlg.Address=address;

            DialogResult result=dlg.ShowDialog(owner);

            if(result==DialogResult.OK)
            {
                address=dlg.Address;
            }
            return result;
        }

        public override void BuildBestCommunication(ArrayList list,DataTable table)
        {
            Communication c=new Communication();
            c.BuildBestCommunication(list,table);
        }        

	}
}
