/*
 * Holds the IP address and port of an Ethernet server-mode device setting, on top of the
 * DeviceSettingBase fields, and supplies the editor panel for it. The IP lives in an eight-byte
 * buffer whose first four bytes are the dotted IPv4 parts. The three SetIP overloads fill it from
 * text, from a byte array or from a packed long. SaveToStream/LoadFromStream and
 * DataCompiler/UnCompiler each handle the base data first, then the eight IP bytes, then the port
 * as a 32-bit int, so the writing and reading sides must keep that order.
 */
using System.IO;
using System.Net;
using System.Text;


namespace Vallera.DalmeRio.Device
{
	/// <summary>
	/// 乙太網路,通訊參數設定
	/// </summary>
	public class EthernetDeviceServerSetting:DeviceSettingBase
	{   
		int fPortNo;
        byte[] fIP = new byte[8];

        public EthernetDeviceServerSetting(int Device_ID):base(Device_ID)
        {
           
        }

        public EthernetDeviceServerSetting(int Device_ID, IDeviceSetting source)
            : base(Device_ID, source)
        {
            // Copying from a server setting takes both IP and port. Copying from a client setting
            // takes only the port and leaves the IP at zero.
            if (source is EthernetDeviceServerSetting)
            {
                EthernetDeviceServerSetting server = (EthernetDeviceServerSetting)source;              
                this.SetIP(server.IP);
                this.PortNo = server.PortNo;
            }
            else if (source is EthernetDeviceClientSetting)
            {
                this.PortNo = ((EthernetDeviceClientSetting)source).PortNo;
            }
        }

        /// <summary>
        /// IPAddress
        /// </summary>
        public byte[] IP
        {
            get { return this.fIP; }
        }

        public int PortNo
        {
            get { return this.fPortNo; }
            set { this.fPortNo = value; }
        }


        public override IUiControl CreateControlPanel()
        {
            return new EthernetDeviceServerSettingEdit(this);
        }

        public void SetIP(string ip)
        {
            IPAddress address = IPAddress.Parse(ip);
            byte[] buf = address.GetAddressBytes();
            // Copies as many bytes as the parsed address has, four for IPv4, and leaves the rest
            // of fIP unchanged.
            for (int i = 0; i < buf.Length; i++) this.fIP[i] = buf[i];
        }

        public void SetIP(byte[] ip)
        {
            // The caller's array must not be longer than eight bytes, or indexing past fIP throws.
            for (int i = 0; i < ip.Length; i++)
                this.fIP[i] = ip[i];
        }

        public void SetIP(long ip)
        {
            // The lowest byte goes to fIP[0]. For example, 0x0A01A8C0 gives 192,168,1,10 in
            // fIP[0..3] and zeros in fIP[4..7].
            fIP[0] = (byte)(ip & 0xff);
            fIP[1] = (byte)((ip >> 8) & 0xff);
            fIP[2] = (byte)((ip >> 16) & 0xff);
            fIP[3] = (byte)((ip >> 24) & 0xff);
            fIP[4] = (byte)((ip >> 32) & 0xff);
            fIP[5] = (byte)((ip >> 40) & 0xff);
            fIP[6] = (byte)((ip >> 48) & 0xff);
            fIP[7] = (byte)((ip >> 56) & 0xff);
        }

        /// <summary>
        /// 重寫 ToString();
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only the first four bytes are shown, as a dotted address.
            string ip = fIP[0].ToString() + "." + fIP[1].ToString() + '.' +
                fIP[2].ToString() + '.' + fIP[3].ToString();

            return "IP:" + ip + ":" + this.PortNo.ToString() +  " Station No.:" + this.StationNo.ToString();
        }

        #region IDeviceSetting,以下都是IDeviceSetting物件的實作
        public override void SaveToStream(Stream s)
        {
            base.SaveToStream(s);
            BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
            bw.Write(fIP);
            bw.Write(fPortNo);
        }

        public override void LoadFromStream(Stream s)
        {
            base.LoadFromStream(s);
            BinaryReader br=new BinaryReader(s,Encoding.Unicode);
            // ReadBytes replaces the buffer with a new array, which holds fewer than eight bytes
            // if the stream ends early.
            fIP = br.ReadBytes(8);
            fPortNo=br.ReadInt32();
        }

        public override IDeviceSetting CloneMe()
        {
            // Goes through the copy constructor, so the IP and port are copied by SetIP and
            // PortNo.
            EthernetDeviceServerSetting eds= new EthernetDeviceServerSetting(base.DeviceID,this);
            return eds;
        }

        public override void DataCompiler(Stream s)
        {
            base.DataCompiler(s);
            BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
            bw.Write(fIP);
            bw.Write(fPortNo);
        }

        public override void UnCompiler(Stream s)
        {
            base.UnCompiler(s);
            BinaryReader br = new BinaryReader(s, Encoding.Unicode);
            fIP = br.ReadBytes(8);
            fPortNo = br.ReadInt32();
            
        }
        #endregion  
    }
}
