/*
 * Holds per-port communication settings and their binary persistence. CommSetting wraps an
 * AbstractPort and, when the port is serial, creates SerialPortProperties, whose constructor reads
 * back through CommSetting.Prot to pick the port's first hardware interface. SaveToStream and
 * LoadFromStream write and read the common fields in one fixed order, then pass the same stream on
 * to the port properties. A stream can therefore only be read back by a CommSetting built for the
 * same port type as the one that wrote it. Every reader and writer uses Encoding.Unicode for its
 * strings.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Communication
{
	/// <summary>
	/// 通訊埠形態
	/// </summary>
	public enum PortType
	{
		Unknown,
		SerialPort,
		Ethernet,
	}

	/// <summary>
	/// 通訊埠介面
	/// </summary>
	public interface IPortProperties
	{
		/// <summary>
		/// 通訊埠型態
		/// </summary>
		PortType Type	{	get;	}

		/// <summary>
		/// 取得控制面板
		/// </summary>
		Control GetControlPanl	{	get;	}
		int PLC_ID		{	get;	set;	}

		void SaveToStream(Stream s);
		void LoadFromStream(Stream s);
	}

	/// <summary>
	/// 通訊埠屬性基底類別
	/// </summary>
	public class PortPropertiesBase : IPortProperties
	{
		protected PortType fType = PortType.Unknown;
		protected Control fControlPanle;
		protected CommSetting fParent;
		protected int fPLC_ID = 0;

		public PortPropertiesBase(PortType PortType)
		{
			fType	= PortType;
			fPLC_ID	= 0;
		}

		#region IPortProperties 成員
		public PortType Type
		{
			get {	return fType;	}
		}

		virtual public Control GetControlPanl
		{
			get
			{
				// A panel that implements IUiControl has ReverseDataToFace called on it before it
				// is returned; a null panel is returned as null.
				if (fControlPanle is IUiControl)
					(fControlPanle as IUiControl).ReverseDataToFace();
				return fControlPanle;
			}
		}

		public CommSetting Parent
		{
			get {	return fParent;	}
		}

		/// <summary>
		/// PLC_ID
		/// </summary>
		public int PLC_ID
		{
			get { return fPLC_ID;	}
			set {	fPLC_ID = value;	}
		}

		virtual public void SaveToStream(Stream s)
		{
			// The writer is neither disposed nor closed, so the stream stays open for the writes
			// that subclasses and CommSetting make after this one.
			BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
			bw.Write(fPLC_ID);
		}
		virtual public void LoadFromStream(Stream s)
		{
			// Reads back the 4-byte ID that SaveToStream wrote; the reader is left open so that
			// later reads continue on the same stream.
			BinaryReader br = new BinaryReader(s, Encoding.Unicode);
			fPLC_ID = br.ReadInt32();
		}
		#endregion
	}

	/// <summary>
	/// 乙太網路PORT
	/// </summary>
	public class EthernetPortProperties : PortPropertiesBase
	{
		public EthernetPortProperties() : base(PortType.Ethernet)
		{
			fControlPanle = null;
		}

		public override Control GetControlPanl
		{
			get
			{
				return base.GetControlPanl;
			}
		}

		/// <summary>
		/// 存檔堪用，存檔資料流
		/// </summary>
		override public void SaveToStream(Stream s)
		{
			// Ethernet settings persist only the 4-byte PLC_ID written by the base class.
			base.SaveToStream(s);

		}
		/// <summary>
		/// 讀檔以及還原通訊port時使用，讀取通訊buffer
		/// </summary>
		override public void LoadFromStream(Stream s)
		{
			base.LoadFromStream(s);
		}
	}

	/// <summary>
	/// 序列埠
	/// </summary>
	public class SerialPortProperties : PortPropertiesBase
	{
		private string fInterface;
		/// <summary>
		/// The defaults describe 9600 baud, 7 data bits, parity code 0 (which ToString shows as
		/// None) and 1 stop bit.
		/// </summary>
		private	int fSpeed = 9600;
		private	int	fParity = 0;
		private	int fStopBit = 1;
		private	int	fDataBit = 7;

		public SerialPortProperties(CommSetting parent) : base(PortType.SerialPort)
		{
			fParent = parent;
			fControlPanle = null;
			// Needs parent.Prot to be set already and to list at least one interface; a port whose
			// XML held no Interface element gives an empty array, and this index throws.
			fInterface = parent.Prot.HardwareInterface[0];
		}

		/// <summary>
		/// 鮑率，baud rate
		/// </summary>
		public int Speed
		{
			get {	return fSpeed;	}
			set	{	fSpeed = value;	}
		}
		/// <summary>
		///同位資料位元性質檢查
		/// </summary>
		public int	Parity
		{
			get {	return fParity;	}
			set {	fParity = value;	}
		}
		/// <summary>
		/// 停止位元
		/// </summary>
		public int	StopBit
		{
			get {	return fStopBit;	}
			set {	fStopBit = value;	}
		}
		/// <summary>
		/// 資料位元
		/// </summary>
		public int	DataBit
		{
			get {	return fDataBit;	}
			set	{	fDataBit = value;	}
		}
		public string Interface
		{
			get {	return fInterface;	}
			set	{	fInterface = value;	}
		}
		/// <summary>
		/// 儲存到檔案時，Selector內容
		/// </summary>
		public override string ToString()
		{
			// With Interface "COM1" and the defaults, this gives "COM1, 9600, 7, None, 1"; a
			// parity code outside 0 to 2 adds no name and gives "COM1, 9600, 7, , 1".
			string str = "";
			str = this.Interface + ", ";
			str += this.Speed.ToString() + ", ";
			str += this.DataBit + ", ";
			if ( this.Parity == 0)
				str += "None";
			else if ( this.Parity == 1)
				str += "Odd";
			else if ( this.Parity == 2)
				str += "Even";
			str += ", ";
			str += this.StopBit;
			return str;
		}
		public override Control GetControlPanl
		{
			get
			{
				return base.GetControlPanl;
			}
		}

		/// <summary>
		/// 儲檔的時候使用，儲存到檔案串流
		/// </summary>
		public override void SaveToStream(Stream s)
		{
			// After the base PLC_ID, the layout is speed, parity, stop bits and data bits as
			// Int32, then the interface as a length-prefixed string; LoadFromStream must read them
			// in this same order.
			base.SaveToStream(s);
			BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
			bw.Write(fSpeed);
			bw.Write(fParity);
			bw.Write(fStopBit);
			bw.Write(fDataBit);
			bw.Write(fInterface);
		}
		/// <summary>
		/// 讀檔還原時使用，解讀檔案串流
		/// </summary>
		public override void LoadFromStream(Stream s)
		{
			base.LoadFromStream(s);
			BinaryReader br = new BinaryReader(s, Encoding.Unicode);
			fSpeed		= br.ReadInt32();
			fParity		= br.ReadInt32();
			fStopBit	= br.ReadInt32();
			fDataBit	= br.ReadInt32();
			fInterface	= br.ReadString();
		}
	}

	/// <summary>
	/// 通訊埠基底類別
	/// </summary>
	public class CommSetting
	{
		private Guid			fID;
		private PortType		fType	= PortType.Unknown;
		private string			fName	= "";
		private	int				fDelayTime	= 0;
		private	int				fRetryCount	= 3;
		private int				fTimeOut	= 1000;
		private bool			fStopRetry	= false;
		private IPortProperties fPortProperties	=null;
		private AbstractPort	fPort = null;

		#region 建構式
		/// <summary>
		/// port must not be null, because port.PortType is read here before initCommSetting checks
		/// it.
		/// </summary>
		public CommSetting(AbstractPort port)
		{
			fID		= Guid.Empty;
			fPort	= port;
			fType	= port.PortType;
			
			initCommSetting();
		}
		#endregion

		/// <summary>
		/// 初始化Port
		/// </summary>
		private void initCommSetting()
		{
			if(fPort==null)
				return;
			// Each setting gets a new Guid; SaveToStream does not write ID, so a loaded setting
			// keeps the Guid it was constructed with.
			fID		= Guid.NewGuid();
			fName	= fPort.Name;
			// Only serial ports get a properties object; for Ethernet and Unknown ports
			// PortProperties stays null, and persistence covers only the common fields.
			if ( fPort.PortType == PortType.SerialPort)
			{
				fPortProperties = new SerialPortProperties(this);
			}
		}

		#region && 屬性存取程式區 &&
		/// <summary>
		/// 唯一ID
		/// </summary>
		public Guid ID
		{
			get	{	return fID;	}
		}
		/// <summary>
		/// 通訊型別
		/// </summary>
		public PortType	Type
		{
			get	{	return fType;	}
		}
		/// <summary>
		/// 名稱
		/// </summary>
		public string Name
		{
			get	{	return fName;	}
		}
		/// <summary>
		/// 每次通訊前系統會Delay一段時間
		/// </summary>
		public int DelayTime
		{
			get	{	return fDelayTime;	}
			set	{	fDelayTime = value;	}
		}
		/// <summary>
		/// 重送次數
		/// </summary>
		public int RetryCount
		{
			get	{	return fRetryCount;	}
			set	{	fRetryCount = value;	}
		}
		/// <summary>
		/// 如果通訊時間超過這個TimeOut就算通訊錯誤
		/// </summary>
		public int TimeOut
		{
			get	{	return fTimeOut;	}
			set {	fTimeOut = value;	}
		}
		/// <summary>
		/// 回應時間在RetryCount的時間內沒有通訊成功就放棄!
		/// </summary>
		public bool StopRetry
		{
			get	{	return fStopRetry;	}
			set	{	fStopRetry = value;	}
		}
		/// <summary>
		/// 取得通訊埠
		/// </summary>
		public AbstractPort Prot
		{
			get	{	return fPort;	}
		}
		/// <summary>
		/// 屬性介面
		/// </summary>
		public IPortProperties PortProperties
		{
			get	{	return fPortProperties;	}
		}
		#endregion

		/// <summary>
		/// 寫入檔案
		/// </summary>
		public void SaveToStream(Stream s)
		{
			BinaryWriter bw = new BinaryWriter(s, Encoding.Unicode);
			// Writes the name as a length-prefixed string, then three Int32 values and a one-byte
			// bool.
			bw.Write(fName);
			bw.Write(fDelayTime);
			bw.Write(fRetryCount);
			bw.Write(fTimeOut);
			bw.Write(fStopRetry);
			
			if (fPortProperties != null)
				fPortProperties.SaveToStream(s);
		}
		/// <summary>
		/// 讀取檔案
		/// </summary>
		public void LoadFromStream(Stream s)
		{
			BinaryReader br = new BinaryReader(s, Encoding.Unicode);
			// The loaded name overwrites the one taken from the port at construction.
			fName			= br.ReadString();
			fDelayTime		= br.ReadInt32();
			fRetryCount		= br.ReadInt32();
			fTimeOut		= br.ReadInt32();
			fStopRetry		= br.ReadBoolean();

			if (fPortProperties != null)
				fPortProperties.LoadFromStream(s);
		}

		/// <summary>
		/// 設定Port
		/// </summary>
		/// <param name="port"></param>
		internal void SetPort(AbstractPort port)
		{
			// Replaces only the port reference; Type, Name and PortProperties keep the values
			// derived from the earlier port.
			fPort = port;
		}
	}

}
