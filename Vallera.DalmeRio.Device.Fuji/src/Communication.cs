using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// SPH通讯规则: the SPH areas are read as 16-bit words like the SPB's (bits inside a word,
	/// 32-bit values as two words), so the read blocks are built by the SPB word rules.
	/// </summary>
	public class Communication
	{
		public Communication()
		{
		}

		/// <summary>
		/// 重新计算通讯关系表: appends the merged read blocks of one port to table and writes each
		/// variable row's MemOffset and TaskIndexList.
		/// </summary>
		public void BuildBestCommunication(ArrayList list, DataTable table)
		{
			Communication_SPB spb = new Communication_SPB();
			spb.BuildBestCommunication(list, table);
		}
	}
}
