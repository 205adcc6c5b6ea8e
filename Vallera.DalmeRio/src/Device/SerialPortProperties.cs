/*
 * Stores a serial port's interface name, speed, parity, stop bits and data bits for a CommSetting.
 * The defaults are 9600 baud, 8 data bits, no parity and one stop bit. The class formats these
 * values for display, creates an editing control on first use, and writes and reads the values
 * after the base class's own fields in a fixed order.
 */
using System.Windows.Forms;
using System.IO;

namespace Vallera.DalmeRio.Device {
    /// <summary>
    /// 序列埠參數類別
    /// <remarks>序列埠參數儲存物件</remarks>
    /// </summary>
    public class SerialPortProperties : PortPropertiesBase {
        #region 變數宣告
        /// <summary>校正參數  0-None,1-Odd,2-Even</summary>
        private int fParity = 0;			
        /// <summary>Interface Driver 的榫接名稱</summary>
        private string fInterface = "";		
        /// <summary>傳輸速率。</summary>
        private int fSpeed = 9600;			
        /// <summary>停止位元(0,1),windows9x不支援1.5。</summary>
        private int fStopBit = 1;			
        /// <summary>資料位元(5,6,7,8)。</summary>
        private int fDataBit = 8;			
        #endregion

        public SerialPortProperties(CommSetting parent) : base(PortType.SerialPort) {
            fParent = parent;
            fControlPanle = null;
            // Starts on the first hardware interface listed by the parent's port, so that port
            // must list at least one.
            fInterface = parent.Prot.HardwareInterface[0];
        }

        #region 屬性
        /// <summary>通訊是率</summary>
        public int Speed {
            get { return fSpeed; }
            set { fSpeed = value; }
        }

        /// <summary>同位檢查模式</summary>
        public int Parity {
            get { return fParity; }
            set { fParity = value; }
        }

        /// <summary>停止位數</summary>
        public int StopBit {
            get { return fStopBit; }
            set { fStopBit = value; }
        }

        /// <summary>資料位數</summary>
        public int DataBit {
            get { return fDataBit; }
            set { fDataBit = value; }
        }

        /// <summary>埠名稱</summary>
        public string Interface {
            get { return fInterface; }
            set { fInterface = value;}
        }
        #endregion

        #region Public ToString()、PropertiesEdit()
        /// <summary>轉成字串</summary>
        /// <returns>回應通串埠的訊號特性</returns>
        public override string ToString() {
            // Example: interface COM1, speed 9600, 8 data bits, parity 1 and stop bit 1 give
            // "COM1, 9600, 8, Odd, 1". A parity outside 0 to 2 leaves an empty slot, as in "COM1,
            // 9600, 8, , 1".
            string  text = "";
            text = fInterface + ", ";
            text += fSpeed.ToString() + ", ";
            text += fDataBit + ", ";
            if(fParity == 0) { text += "None";}
            else if(fParity == 1) { text += "Odd"; }
            else if(fParity == 2) { text += "Even"; }
            text += ", ";
            text += fStopBit;
            return text; 
        }

        /// <summary>序列埠的屬性編輯物件</summary>
        public override Control GetControlPanl {
            get {
                // Builds the editor once and stores it in the shared fControlPanle field, then
                // defers to the base getter.
                if(fControlPanle == null) {
                    fControlPanle = new SerialPoartPropertiesEdit(this);
                }
                return base.GetControlPanl;
            }
        }
        #endregion

        #region SaveToStream(Stream s),LoadFormStream(Stream s)

        /// <summary>存檔至儲存裝置，主要是存格式參數</summary>
        /// <param name="s">開啟的串流物件</param>
        public override void SaveToStream(Stream s){
            // Base fields come first, then speed, parity, stop bit, data bit and interface, and
            // LoadFromStream must use exactly this order. The ints take 4 bytes each, and the
            // interface is written as a length-prefixed Unicode string.
            base.SaveToStream(s);
            BinaryWriter Writer = new BinaryWriter(s,System.Text.Encoding.Unicode);
            Writer.Write(fSpeed);
            Writer.Write(fParity);
            Writer.Write(fStopBit);
            Writer.Write(fDataBit);
            Writer.Write(fInterface);
        }

        /// <summary>由讀取裝置讀入，主要是讀入格式參數</summary>
        /// <param name="s">開啟的串流物件</param>
        public override void LoadFromStream(Stream s){
            // The base fields must be read first, because they were written first.
            base.LoadFromStream(s);
            BinaryReader reader = new BinaryReader(s,System.Text.Encoding.Unicode);
            fSpeed = reader.ReadInt32();
            fParity = reader.ReadInt32();
            fStopBit = reader.ReadInt32();
            fDataBit = reader.ReadInt32();
            fInterface = reader.ReadString();
        }
        #endregion
    }
}
