/*
 * Controller for the Dcl_33A model: address editing goes through Dcl_33A_Dialog, and communication
 * planning goes to a new Communication instance on each call.
 */
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Device.Dcl
{
	public class Dcl_33A : AbstractController
	{
        #region CONSTRUCTORS

        public Dcl_33A (int id, string company, string modelName,string file) 
            : base(id,company,modelName, file)
		{

        }

            #endregion


		#region Overriden Methods
		/// <summary>
		/// The caller's address is replaced only when the dialog closes with OK.
		/// </summary>
		public override	DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			
			Dcl_33A_Dialog dlg = new Dcl_33A_Dialog(this,type);
			dlg.Address = address;
			DialogResult ret = dlg.ShowDialog(owner);

			if (ret == DialogResult.OK)
			{
				address = dlg.Address; 
			}
			return ret;
		}

		public override void BuildBestCommunication(ArrayList list,DataTable table) 
		{
			Communication com = new Communication();
			com.BuildBestCommunication(list,table);
		}
		#endregion
	}
}
