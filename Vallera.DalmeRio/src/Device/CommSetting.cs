/*
 * Holds one communication port's settings: its name, delay, retry count, timeout and stop-retry
 * flag, plus a properties object for its port type. The constructor copies the port type, and
 * initCommSetting gives the setting a fresh Guid, copies the port name and builds either
 * SerialPortProperties or EthernetPortProperties. SaveToStream and LoadFromStream write and read
 * the common fields in a fixed order. They then pass the same stream on to the properties object,
 * so both sides must keep the same field order.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Vallera.DalmeRio.Device {
	/// <summary>
	/// CommSetting 的摘要描述。
	/// <remarks>序列埠參數類別</remarks>
	/// </summary>
	public class CommSetting {
		#region 變數宣告
		/// <summary>通訊物件的ID</summary>
		private Guid fID;						

		/// <summary>通訊物件類型</summary>
		private PortType fType;					

		/// <summary>通訊物件參數類別</summary>
		private IPortProperties fPortProperties;

		/// <summary>
		/// The port this setting describes. SerialPortProperties reads it through Prot, and SetPort
		/// can replace it.
		/// </summary>
		private AbstractPort fPort;

		/// <summary>通訊物件名稱</summary>
		private string fName = "";				
		/// <summary>當送出一個通訊指令後，須等待多久時間後，在執行下一個指令</summary>
		private int fDelayTime = 50;			
		/// <summary>若發生問題，重試次數</summary>
		private int fRetryCount = 3;			
		/// <summary>若沒有重新啟動檢查，回應逾時時間</summary>
		private int fTimeOut = 1000;			
		/// <summary>發生問題，是否停止重試機制，程序則快速的回復控制，不會因為未控制成功而使的HMI Ready燈閃爍</summary>
		private bool fStopRetry = true;			

		#endregion

		#region 屬性
		/// <summary>通訊物件的ID</summary>
		public Guid ID {
			get { return fID; }
		}

		/// <summary>通訊物件類型</summary>
		public PortType Type {
			get { return fType; }
		}

		/// <summary>通訊物件名稱</summary>
		public string Name {
			get { return fName; }
		}

        /// <summary>傳輸延時</summary>
		public int DelayTime {
			get { return fDelayTime; }
			set { fDelayTime = value; }
		}

        /// <summary>傳輸重試次數</summary>
		public int RetryCount {
			get { return fRetryCount; }
			set { fRetryCount = value; }
		}

        /// <summary>傳輸逾時</summary>
		public int TimeOut {
			get { return fTimeOut; }
			set { fTimeOut = value; }
		}

        /// <summary>是否停止重試</summary>
		public bool StopRetry {
			get { return fStopRetry; }
			set { fStopRetry = value; }
		}

        /// <summary>傳輸通訊埠硬體定義</summary>
        public AbstractPort Prot {
            get { return fPort; }
        }

        /// <summary>傳輸通訊參數</summary>
		public IPortProperties PortProperties {
			get { return fPortProperties; }
		}
		#endregion

        /// <summary>建構子</summary>
		public CommSetting(AbstractPort port) {
			fID   = Guid.Empty;
			fPort = port;
			// port must not be null, because its PortType is read here.
			fType = port.PortType;
			initCommSetting();
		}

		/// <summary>初始化物件</summary>
		private void initCommSetting() {
			if(fPort == null) return;
			fID = Guid.NewGuid();
			fName = fPort.Name;
			// Only serial and Ethernet ports get a properties object; for any other port type,
			// fPortProperties stays null.
			if(fPort.PortType == PortType.SerialPort) {
				fPortProperties = new SerialPortProperties(this);
			} else if(fPort.PortType == PortType.Ethernet) {
                fPortProperties = new EthernetPortProperties(this);
			}
		}

		#region 公有方法
		/// <summary>存檔至儲存裝置，主要是存格式參數</summary>
		/// <param name="s">開啟的串流物件</param>
		public void SaveToStream(Stream s) {
			// BinaryWriter writes the name as a length-prefixed Unicode string, then the three
			// ints at 4 bytes each, then the bool as 1 byte.
			BinaryWriter writer = new BinaryWriter(s, Encoding.Unicode);
			writer.Write(fName);
			writer.Write(fDelayTime);
			writer.Write(fRetryCount);
			writer.Write(fTimeOut);
			writer.Write(fStopRetry);
			this.fPortProperties.SaveToStream(s);
		}

		/// <summary>由讀取裝置讀入，主要是讀入格式參數</summary>
		/// <param name="s">開啟的串流物件</param>
        public void LoadFromStream(Stream s) {
			BinaryReader reader = new BinaryReader(s, Encoding.Unicode);
			fName = reader.ReadString();
			fDelayTime = reader.ReadInt32();
			fRetryCount = reader.ReadInt32();
			fTimeOut = reader.ReadInt32();
			fStopRetry = reader.ReadBoolean();
            this.fPortProperties.LoadFromStream(s);
		}
		#endregion

        /// <summary>
        /// Replaces the port without updating fType, fName or fPortProperties.
        /// </summary>
        internal void SetPort(AbstractPort port) {
            fPort = port;
        }
	}
}
