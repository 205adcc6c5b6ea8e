/*
 * Adapts the ModBus controller to the shared controller base. It opens an address dialog, hands
 * read-list building to Communication, and picks the device-setting type from the connection type
 * and role.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Device.ModBus
{
	public class ModBus_Master : AbstractController
	{
		public ModBus_Master(int id, string company, string modelName, string file)
			:base(id, company, modelName, file)
		{
			
		}        
        
		/// <summary>
		/// Opens a ModBus_Master_Dialog preloaded with the caller's address. The ref address is
		/// replaced only when the user confirms with OK, so a cancel leaves it unchanged.
		/// </summary>
		public override DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, int type, ref Vallera.DalmeRio.Device.PlcAddress address)
		{
			ModBus_Master_Dialog sda = new ModBus_Master_Dialog(this, type);
			sda.Address = address;
			DialogResult result = sda.ShowDialog(owner);
			if (result == DialogResult.OK) 
			{
				address = sda.Address;
			}
			return result;
		}
		public override void BuildBestCommunication(System.Collections.ArrayList list, System.Data.DataTable table)
		{
			Communication best = new Communication();
			best.BuildBestCommunication(list, table);
		}

		/// <summary>
		/// With no existing setting, builds a fresh one from this controller: the station number
		/// for serial, or the port number for a network master. Otherwise it builds one from the
		/// given setting. Any other connection type or role falls through to the base class.
		/// </summary>
		public override IDeviceSetting GetDreviceSetting(IDeviceSetting id)
		{
			if (id == null)
			{
				if (this.ConnectType == ConnectType.Serial)
				{
					SerialDeviceSetting sds = new SerialDeviceSetting(this.ControllerID);
					sds.StationNo = this.Station;
					return sds;
				}
				else if (this.ConnectType == ConnectType.NetWork && this.CommNature == CommNature.MASTER)
				{
					ModbusTcpClientSetting sds = new ModbusTcpClientSetting(this.ControllerID);
					sds.PortNo = this.PortNo;
					return sds;
				}
			}
			else
			{
				if (this.ConnectType == ConnectType.Serial)
					return new SerialDeviceSetting(this.ControllerID, id);
				else if (this.ConnectType == ConnectType.NetWork && this.CommNature == CommNature.MASTER)
					return new ModbusTcpClientSetting(this.ControllerID, id);
			}
			return base.GetDreviceSetting(id);
		}
	}
}
