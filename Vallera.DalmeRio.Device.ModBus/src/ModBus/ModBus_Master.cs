using System.Collections;
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.ModBus
{
	/// <summary>
	/// A c# controller demo for DalmeRio.
	/// </summary>
	public class ModBus_Master : AbstractController
	{
		/// <summary>
		/// The only constructor.
		/// </summary>
		/// <param name="id">
		/// The controller ID. A mapping key in DalmeRio.
		/// </param>
		/// <param name="company">
		/// The company name of controller. 
		/// This name must same with your folder name in Device/Controller.
		/// </param>
		/// <param name="modelName">
		/// The controller model name. 
		/// This name must same with your child folder name in Device/Controller/[company].
		/// And it will be shown in Setup Utility.
		/// </param>
		/// <param name="file">
		/// The controller file name.
		/// This name must same with DalmeRio controller parameter.
		/// </param>
		public ModBus_Master(int id, string company, string modelName, string file)
			: base(id, company, modelName, file)
		{
		}
		
		/// <inheritdoc/>
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
            // The dialog lists only the memory devices that support the requested data type. The
            // ref address changes only when the user confirms with OK.
            ModBus_Master_Dialog listform = new ModBus_Master_Dialog(this, type);
            listform.Address = address;
			DialogResult result = listform.ShowDialog(owner);
			if( result == DialogResult.OK )
				address = listform.Address;
			return result;
		}

		/// <inheritdoc/>
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			Communication c = new Communication();
			c.BuildBestCommunication( list, table );
		}

		/// <inheritdoc/>
		public override IDeviceSetting GetDreviceSetting(IDeviceSetting id)
		{
			// A null setting means a fresh one is built from this controller's station, IP and
			// port. Otherwise the given setting is copied into the matching type.
			if( id == null )
			{
				// Only serial and active Ethernet connections get a setting from this class;
				// passive Ethernet falls through to the base implementation.
				if( this.ConnectType == ConnectType.SerialPort)
				{
					SerialDeviceSetting s = new SerialDeviceSetting(this.ControllerID);
					s.StationNo = this.Station;
					return s;
				}
				else if( this.ConnectType == ConnectType.Ethernet  && this.CommNature == CommNature.Client )
				{
					// An active connection uses the client setting, while ModBus uses the server
					// setting for passive ones.
					ModbusTcpClientSetting s = new ModbusTcpClientSetting(this.ControllerID);
					s.StationNo = this.Station;
					s.SetIP(this.IP);
					s.PortNo = this.PortNo;
					return s;
				}
			}
			else
			{
				if( this.ConnectType == ConnectType.SerialPort)
				{
					return new SerialDeviceSetting( this.ControllerID, id );
				}
				else if( this.ConnectType == ConnectType.Ethernet  && this.CommNature == CommNature.Client )
				{
					return new ModbusTcpClientSetting(this.ControllerID, id);
				}
			}
            // Reached for every other connection type, whether or not id was null.
            return base.GetDreviceSetting(id);

		}
	}
}
