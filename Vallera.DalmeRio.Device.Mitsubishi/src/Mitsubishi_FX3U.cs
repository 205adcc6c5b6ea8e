/*
 * Controller for the FX3U that edits addresses through Mitsubishi_FX3U_Dialog and plans read
 * blocks with the same Communication class as the FX2N.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// Mitsubishi_FX3U 的摘要描述。
	/// </summary>
	public class Mitsubishi_FX3U : AbstractController
	{
		#region 建構式
		public Mitsubishi_FX3U(int id,string company,string modelName,string file) : base(id,company,modelName,file) 
		{
		}
		#endregion

		#region public Function
		public override DialogResult ShowDialog(IWin32Window owner, int type,ref PlcAddress address)
		{
			Mitsubishi_FX3U_Dialog dialog = new Mitsubishi_FX3U_Dialog(this,type);
			dialog.Address = address;
			DialogResult result = dialog.ShowDialog(owner);
			// The ref argument receives the dialog's address only on OK; other results leave it
			// unchanged.
			if (result == DialogResult.OK)
			{
				address = dialog.Address;
			}
			return result;
		}
		#endregion

		#region 覆盤函式
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			Communication com = new Communication();
			com.BuildBestCommunication(list,table);
		}
		#endregion
	}
}
