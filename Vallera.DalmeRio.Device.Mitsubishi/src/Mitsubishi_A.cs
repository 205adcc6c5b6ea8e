/*
 * Controller for the A series that edits addresses in its own dialog and hands block planning to
 * Communication_Mitsubishi_A.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// Mitsubishi_A 的摘要描述。
	/// </summary>
	public class Mitsubishi_A : AbstractController
	{
		#region 建構式
		public Mitsubishi_A(int id,string company,string modelName,string file) : base(id,company,modelName,file) 
		{
			
		}
		#endregion

		#region public Function
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			Mitsubishi_A_Dialog dialog = new Mitsubishi_A_Dialog(this,type);
			dialog.PlcAddress = address;
			DialogResult result = dialog.ShowDialog(owner);
			// The caller's address is replaced only when the dialog closes with OK; any other
			// result leaves the ref argument as passed in.
			if (result == DialogResult.OK)
			{
				address = dialog.PlcAddress;
			}
			return result;
		}
		#endregion

		#region 覆盤函式
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			Communication_Mitsubishi_A com = new Communication_Mitsubishi_A();
			com.BuildBestCommunication(list,table);
		}
		#endregion
	}
}
