/*
 * An SPB-series controller built on AbstractController. ShowDialog lets the user edit a PlcAddress
 * through Fuji_SPB_Dialog, and BuildBestCommunication hands the port's variable list and task
 * table to Communication_SPB.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// SPB系列PLC驱动程序
	/// </summary>
	public class Fuji_SPB :AbstractController
	{

		public Fuji_SPB(int id, string company, string modelName, string file)
			: base(id, company, modelName, file)
		{
		}

		/// <summary>
		/// 显示地址选择对话框
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
			Fuji_SPB_Dialog FrmAddress = new Fuji_SPB_Dialog(this, type);
			FrmAddress.Address = address;
			// The ref address is replaced only when the dialog returns OK; any other result leaves
			// the caller's value unchanged.
			DialogResult ret = FrmAddress.ShowDialog(owner);
			if (ret == DialogResult.OK)
			{
				address = FrmAddress.Address;
			}
			return ret;
		}

		/// <summary>
		/// 生成最佳通讯任务表
		/// </summary>
		/// <param name="list">同一端口号的连接列表</param>
		/// <param name="table">通讯任务表</param>
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			// A new Communication_SPB is created for each call; it holds only readonly limits, so
			// nothing carries over between builds.
			Communication_SPB comm = new Communication_SPB();
			comm.BuildBestCommunication(list, table);
		}
	}
}
