/*
 * Stores the port number, plus an address buffer, for an Ethernet client device setting, on top of
 * the base setting data. The copy constructor takes the port from either a client or a server
 * setting, and CloneMe relies on it. Save/Load and DataCompiler/UnCompiler each write or read the
 * base data first and then the port as a four-byte integer, so both sides of a pair must keep that
 * order.
 */
using System.IO;
using System.Text;
using Vallera;
using Vallera.DalmeRio.UI;
namespace Vallera.DalmeRio.Device
{
	public class EthernetDeviceClientSetting:DeviceSettingBase
	{
		private int fPortNo;
		public EthernetDeviceClientSetting(int Device_ID):base(Device_ID)
		{
		
		}
		/// <summary>
		/// Any other source type leaves the port at 0; the address bytes are never copied.
		/// </summary>
		public EthernetDeviceClientSetting(int Device_ID, IDeviceSetting  source):base(Device_ID, source)
		{
			EthernetDeviceClientSetting client = source as EthernetDeviceClientSetting ;
			if(client!=null)
			{
				this.PortNo = client.PortNo;
				
			} else if(source is EthernetDeviceServerSetting)
			{
				PortNo  = (source as EthernetDeviceServerSetting).PortNo;
			}
		}
		public int PortNo
		{
			get
			{
				return fPortNo;
			}
			set
			{
				fPortNo = value;
			}
		}

		/// <summary>
		/// Address of the device this client connects to, as the server setting holds it (at
		/// most 8 bytes); it is not part of the saved setting.
		/// </summary>
		public byte[] IP
		{
			get { return fIP; }
		}
		private byte[] fIP = new byte[8];

		/// <summary>
		/// Copies into the fixed 8-byte buffer. A shorter array leaves the remaining bytes
		/// unchanged, and one longer than 8 throws IndexOutOfRangeException.
		/// </summary>
		public void SetIP(byte[] ip)
		{
			for (int i = 0; i < ip.Length; i++)
				fIP[i] = ip[i];
		}
	
		public override IUiControl CreateControlPanel()
		{
			return new EthernetDeviceClientSettingEdit(this);
		}
	
		public override string ToString()
		{
			return "Port:"+PortNo.ToString();
		}
		public override void SaveToStream(Stream s)
		{
			base.SaveToStream (s);
			System.IO.BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
		
			bw.Write(fPortNo);
            }
        
		public override void LoadFromStream(Stream s)
		{
			base.LoadFromStream (s);
			System.IO.BinaryReader bw = new BinaryReader(s, Encoding.Unicode);
		
			fPortNo = bw.ReadInt32();
            }
		public override IDeviceSetting CloneMe()
		{
			EthernetDeviceClientSetting a=new EthernetDeviceClientSetting( DeviceID, this);
			return a;
		}
		public override void DataCompiler(Stream s)
		{
			base.DataCompiler (s);
			System.IO.BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
		
			bw.Write(fPortNo);
            }
        
		public override void UnCompiler(Stream s)
		{
			base.UnCompiler(s);
			System.IO.BinaryReader bw = new BinaryReader(s, Encoding.Unicode);
		
			fPortNo = bw.ReadInt32();
            }
	}
}
