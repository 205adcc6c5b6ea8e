/*
 * Loads a PLC controller description from an XML manifest resource and answers queries about the
 * controller and its memory devices. The constructor stores the id, company and model, then calls
 * OnLoadFromXml. That method walks the document and hands the reader to OnLoadInformat for
 * communication settings and supported data-type codes, and to OnLoadMemoryDevice for the memory
 * devices. Address lookups, conversions and type filters then delegate to the devices in
 * _MemoryDevices, which are searched in load order. GetDreviceSetting builds the settings object
 * that fits the loaded ConnectType and CommNature.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections;
using System.Resources;

using System.Windows.Forms;
using System.Net;


namespace Vallera.DalmeRio.Device
{
    /// <summary>
    /// 抽象的PLC物件
    /// </summary>
    public abstract class AbstractController : IController
    {
        private int _plcID;
        private string _company;
        private string _model;
        private string _comInterface;
        private int _speed;
        private int _station;
        private int _bytes;
        private int _stopBits;
        private int _parity;
        private CommNature _commNature;//是Server還是Client
        private int _portNo;
        /// <summary>
        /// Eight bytes are reserved, but the IP element fills only the first four. The IP property
        /// hands out this same array, so callers can change it.
        /// </summary>
        byte[] _ip = new byte[8];
        /// <summary>
        /// Stays SerialPort when the XML has no ConnectType element.
        /// </summary>
        private ConnectType _connectType = ConnectType.SerialPort;

        protected Hashtable _ExpandProperty = new Hashtable();
        protected ArrayList _MemoryDevices = new ArrayList();
        /// <summary>
        /// Starts empty and is replaced once the Information section has been read.
        /// </summary>
        protected int[] _SupportDataType = new int[0];

        public AbstractController(int id, string company, string modelName, string file)
        {
            this._plcID = id;
            this._company = company;
            this._model = modelName;
            // Runs after the three fields are set. It is virtual and called from the base
            // constructor, so an override in a derived class runs before that class's own
            // constructor body and cannot rely on fields that body assigns.
            this.OnLoadFromXml(file);
        }

        /// <summary>
        /// 將字串轉成代碼
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int GetDataTypeValue(string str)
        { 
            // Matching ignores case through ToUpper, so "word" gives 3 and "Float" gives 133. Any
            // name not listed falls through to 0, and a null string throws.
            switch(str.ToUpper())
            {
                case "BIT":
                    return 1;
                case "CHAR":
                    return 130;
                case "BYTE":
                    return 2;
                case "INT":
                    return 131;
                case "WORD":
                    return 3;
                case "LONG":
                    return 132;
                case "DWORD":
                    return 4;
                case "FLOAT":
                    return 133;
                case "STRING":
                    return 15;
            }
            return 0;
        }

        protected virtual void OnLoadFromXml(string resName)
        {
            // resName is looked up among the manifest resources of the runtime type's assembly,
            // which for a derived controller is the derived class's assembly.
            XmlTextReader reader = new XmlTextReader(this.GetType().Assembly.GetManifestResourceStream(resName));
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.MoveToContent();
            
            while (reader.Read())
            {
                // Reading stops at the closing PLC tag, so nothing after it is read.
                if(reader.Name == "PLC" && reader.NodeType == XmlNodeType.EndElement)
                    break;

                // Other end tags are skipped so that only start elements are dispatched by name.
                if (reader.NodeType == XmlNodeType.EndElement)
                    continue;
            
                switch (reader.Name)
                {
                    case "Information":
                        // Each handler consumes the reader up to its own closing tag, and this
                        // loop resumes after that section.
                        this.OnLoadInformat(reader);
                        break;
                    case "MemoryDevice":
                        this.OnLoadMemoryDevice(reader);
                        break;
                }       
            }   
         
            reader.Close();
        }
  
        protected virtual void OnLoadInformat(XmlReader reader)
        {
            // Gets one code per SupportDataType element, in document order, and duplicates are
            // kept.
            ArrayList types = new ArrayList();
            while (reader.Read())
            {              
                if (reader.NodeType ==  XmlNodeType.EndElement)
                {
                    if (reader.Name == "Information")
                        break;
                    else 
                        continue;
                }           
                switch (reader.Name)
                {
                    case "Interface":
                        // ReadString returns the element's text. The numeric cases below pass it
                        // to Convert.ToInt32, which throws on text that is not a number.
                        this._comInterface = reader.ReadString();
                        break;
                    case "Speed":
                        this._speed = Convert.ToInt32(reader.ReadString());
                        break;
                    case "Bytes":
                        this._bytes = Convert.ToInt32(reader.ReadString());
                        break;
                    case "StopBits":
                        this._stopBits = Convert.ToInt32(reader.ReadString());
                        break;
                    case "Parity":
                        this._parity = Convert.ToInt32(reader.ReadString());
                        break;
                    case "Station":
                        this._station = Convert.ToInt32(reader.ReadString());
                        break;
                    case "SupportDataType":
                        // Type names that are not recognised are stored as 0.
                        types.Add(this.GetDataTypeValue(reader.ReadString()));
                        break;
                    case "IP":
                        IPAddress ipa = IPAddress.Parse(reader.ReadString());                    
                        Array.Copy(ipa.GetAddressBytes(), 0, this._ip, 0, 4);
                        break;
                    case "Port":
                        this._portNo = Convert.ToInt32(reader.ReadString());
                        break;
                    case "ConnectType":
                        // Enum.Parse here is case-sensitive and throws when the text names no
                        // member.
                        this._connectType = (ConnectType)Enum.Parse(typeof(ConnectType), reader.ReadString());
                        break;
                    case "CommNature":
                        this._commNature = (CommNature)Enum.Parse(typeof(CommNature), reader.ReadString());
                        break;
                }            
            }
            // Replaces any earlier array. With no SupportDataType elements the result is an empty
            // array.
            this._SupportDataType = (int[])types.ToArray(typeof(int));
        }

        /// <summary>
        /// 載入memorydevice 描述
        /// </summary>
        /// <param name="stream"></param>
        protected virtual void OnLoadMemoryDevice(XmlReader reader)
        {
            string dllFile = "";
            string className = "";
            IMemoryDevice  memoryDevice=null;
         
            while (reader.Read())
            {             
                // Returning at the closing MemoryDevice tag leaves the reader there, and
                // OnLoadFromXml continues from that point.
                if (reader.Name == "MemoryDevice" && reader.NodeType == XmlNodeType.EndElement)
                    return;

                if (reader.NodeType == XmlNodeType.EndElement)
                    continue;
                string name=reader.Name;
                switch (name)
                {
                    case "Device":IMemoryDevice device;
                                  dllFile = reader["dll"];
                                  className = reader["className"];
                                  // The dll attribute is joined to the application startup folder.
                                  // CreateMemoryDevice resolves className in this controller's
                                  // assembly.
                                  device = this.CreateMemoryDevice(  Application.StartupPath + "\\" + dllFile, className);
                                  
                                  // The device reads its own description from the reader's current
                                  // position before it is stored.
                                  device.LoadFromXml(reader);
                                  // Devices are appended in document order, which is the order
                                  // every later search follows.
                                  this._MemoryDevices.Add(device);
                                  break;                 
                } 
            }
            
        }

        private IMemoryDevice CreateMemoryDevice(string dllFile, string className)
        {
            Type typeForDevice = this.GetType().Assembly.GetType(className);
            // The 'as' cast yields null when the type does not implement IMemoryDevice. An unknown
            // className makes GetType return null, and CreateInstance then throws
            // ArgumentNullException.
            IMemoryDevice   device = Activator.CreateInstance(typeForDevice) as IMemoryDevice ;

            return device;
        }

        /// <summary>
        /// PLC 在Face上的ID
        /// </summary>
        public int ControllerID
        {
            get { return this._plcID; }
        }
        /// <summary>
        /// 廠商名稱 例如:Mitsubishi
        /// </summary>
        public string Company
        {
            get { return this._company; }
        }
        /// <summary>
        /// PLC 型號 ,例如 FX,Q...
        /// </summary>
        public string ModelName
        {
            get { return this._model; }
        }
        /// <summary>
        /// Format: Port = 3  表示 COM3
        /// </summary>
        public string ComInterface
        {
            get {
                    return this._comInterface; 
            }
        }
        public int Speed
        {
            get { return this._speed; }
        }
        public int Station
        {
            get { return this._station; }
        }
        /// <summary>
        /// byte 數
        /// </summary>
        public int Bytes
        {
            get { return this._bytes;}
        }
        /// <summary>
        /// 停止位
        /// </summary>
        public int StopBits
        {
            get { return this._stopBits; }
        }
        public int Parity
        {
            get { return this._parity; }
        }
        public int[] SupportDataType
        {
            get { return this._SupportDataType; }
        }
        public ConnectType ConnectType
        {
            get { return this._connectType; }
        }
        public CommNature CommNature
        {
            get { return this._commNature; }
        }
        public byte[] IP
        {
            get { return this._ip; }
        }
        public int PortNo
        {
            get { return this._portNo; }
        }

        public IMemoryDevice GetMemoryDevice(int DevID)
        {
            // Linear search. When several devices share a DeviceID the first one loaded wins, and
            // null is returned when none matches.
            foreach (IMemoryDevice m in this._MemoryDevices)
            {
                if (m.DeviceID == DevID)
                    return m;
            }
            return null;
        }

        /// <summary>
        /// 傳回所有支援的DataType型別為陣列
        /// </summary>
        /// <returns></returns>
        public IMemoryDevice[] SupportMemoryDevice()
        {
            // Passes all nine codes that GetDataTypeValue can produce, so every device supporting
            // at least one known type is returned.
            return this.SupportMemoryDevice(new int[] { 1, 2, 130, 3, 131, 4, 132, 133, 15 });
        }

        public virtual IMemoryDevice[] SupportMemoryDevice(int type)
        {
            return this.SupportMemoryDevice(new int[] {type} );
        }
        
        public virtual IMemoryDevice[] SupportMemoryDevice(int[] type)
        {
            ArrayList devices = new ArrayList();
            foreach (IMemoryDevice device in this._MemoryDevices)
            {              
                int[] supportedTypes = device.SupportDataType;
                for (int i = 0; i < type.Length; i++)
                {
                    for (int j = 0; j < supportedTypes.Length; j++)
                    {
                        if (type[i] == supportedTypes[j])
                        {
                            devices.Add(device);
                            // Setting i past the end and breaking leaves both loops, so each
                            // device is added at most once. Example: type {1,3} and a device
                            // supporting {3,1}. At i=0, j=1 matches and the device is added. i
                            // becomes 2, then 3 after the increment, which ends the outer loop.
                            i = type.Length;
                            break;
                        }
                    }
                }             
            }
            // The result keeps load order. An empty type array returns an empty array.
            return (IMemoryDevice[])devices.ToArray(typeof(IMemoryDevice));
        }

        /// <summary>
        /// 讀出下一個Element的位置(為了援建使用)
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public virtual PlcAddress GetNextElement(PlcAddress address)
        {
            IMemoryDevice member = this.GetMemoryDevice(address.DeviceID);
            if(member==null)
                return new PlcAddress(0, 0, 0, 0, 1);
            return member.GetNextElement(address);
        }
        /// <summary>
        /// 轉換成字串(把Address轉成字串)
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public virtual string ConvertToString(PlcAddress address)
        {
            IMemoryDevice memberDevice = this.GetMemoryDevice(address.DeviceID);
            if (memberDevice == null)
                return "";
            return memberDevice.ConvertToString(address);
        }

        public virtual bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
        {
            // Each device is asked in load order, and the first one that accepts the symbol wins.
            // False means no device accepted it.
            foreach (IMemoryDevice imd in this._MemoryDevices)
            {
                if (imd.ConvertToPlcAddress(symbol, type, length, ref output) == true)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 建立最佳化的通行列表
        /// </summary>
        /// <param name="list"></param>
        public virtual void BuildBestCommunication(ArrayList list, DataTable table)
        {
            // The base version always throws, so a derived controller must override this before
            // anything calls it.
            throw new Exception("未實作 BuildBestCommunication()");
        }

        /// <summary>
        /// type:TYPE代碼
        /// </summary>
        /// <param name="type"></param>
        /// <param name="owner"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public virtual DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
        {
            // The base version shows nothing and reports Cancel.
            return DialogResult.Cancel;
        }



        public virtual object GetExpandProperty(string key)
        {
            // The base version returns null for every key.
            return null;
        }


      
        /// <summary>
        /// 讀出可以調整onlineAddress的控制項
        /// </summary>
        /// <returns></returns>
        public virtual IMemDevicePanel GetMemDevicePanel()
        {
            return null;
        }

        #region IController 成員


        /// <summary>
        /// 根據PLC 型號建立IDeviceSetting
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual IDeviceSetting GetDreviceSetting(IDeviceSetting id)
        {
            // With a null id, a fresh setting is built that carries the station number from the
            // XML. With a non-null id, id is passed to the chosen constructor so that its values
            // are copied. SerialPort ignores CommNature, while Ethernet picks the server or client
            // setting by CommNature.
            DeviceSettingBase setting = null;
            if (id == null)
            {
                if (this.ConnectType == ConnectType.SerialPort)
                {
                    setting = new SerialDeviceSetting(this._plcID);
                }
                else if (this.ConnectType == ConnectType.Ethernet && this.CommNature == CommNature.Server)
                {
                    setting = new EthernetDeviceServerSetting(this._plcID);
                }
                else if(this.ConnectType == ConnectType.Ethernet && this.CommNature == CommNature.Client)
                {
                    setting = new EthernetDeviceClientSetting(this._plcID);
                }
                setting.StationNo = this._station;

            }
            else 
            {
                if (this.ConnectType == ConnectType.SerialPort)
                {
                    setting = new SerialDeviceSetting(this._plcID, id);
                }
                else if (this.ConnectType == ConnectType.Ethernet && this.CommNature == CommNature.Server)
                {
                    setting = new EthernetDeviceServerSetting(this._plcID, id);
                }
                else if (this.ConnectType == ConnectType.Ethernet && this.CommNature == CommNature.Client)
                {
                    setting = new EthernetDeviceClientSetting(this._plcID, id);
                }
            }

            return setting;
        }



        #endregion
    }
}
