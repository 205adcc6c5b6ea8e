using System.Collections;
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// This type supports the DalmeRio infrastructure and is not intended to be used directly from your code.
	/// </summary>
	public class Fuji_Frenic5000 :AbstractController
	{
		public Fuji_Frenic5000(int id, string company, string modelName, string file)
			: base(id, company, modelName, file)
		{
        }

		/// <summary>
		/// 显示地址选择对话框
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public override DialogResult ShowDialog(IWin32Window owner,int type, ref PlcAddress address)
		{
			// The caller's address is replaced only when the dialog returns OK.
			Fuji_Frenic5000_Dialog dlg = new Fuji_Frenic5000_Dialog(this, type);
			dlg.Address = address;
			DialogResult ret = dlg.ShowDialog(owner);
			if (ret == DialogResult.OK)
			{
				address = dlg.Address;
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
			// Frequency inverters use the FVR rules, which read one word per request.
			Communication_FVR comm = new Communication_FVR();
			comm.BuildBestCommunication(list, table);
		}
	}
}
