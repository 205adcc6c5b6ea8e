/*
 * Describes one HMI device read from an XML Module element: a property table with lowercase keys,
 * a list of communication ports and a list of buttons. LoadFromXml fills all three in one forward
 * pass. The ID, Height, Width, ColorType and Depth getters then read from the property table, so
 * they work only after loading. Property lookups lowercase the key to match how the keys are
 * stored.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace Vallera.DalmeRio.Device {
	/// <summary>
	/// HMI元件
	/// <remarks>設備支援程式(DSP)也必須支援此物件</remarks>
	/// 創建:<code>2005/09/06</code>
	/// </summary>
	public class HmiDevice {
		/// <summary>Point 屬性字典</summary>
		private Hashtable _property = new Hashtable();
		/// <summary>通訊埠集合</summary>
		private ArrayList _CommPort = new ArrayList();
		/// <summary>按鍵集合</summary>
		private ArrayList _buttons = new ArrayList();

		/// <summary>設備名稱</summary>
		private string _Name = "HMI";


		public HmiDevice() {
		}

        /// <summary>設備名稱</summary>
        public string Name {
			get {return _Name;}
		}

        /// <summary>設備編號</summary>
		public int ID {
			// Casts the property straight to int, so a missing key (which gives null) or a value
			// that is not Int32 throws.
			get {return (int)GetProperty("ID");}
		}

        /// <summary>顯示高度</summary>
		public int Height {
			get {return (int)GetProperty("Height");}
		}

        /// <summary>顯示寬度</summary>
		public int Width {
			get {return (int)GetProperty("Width");}
		}

        /// <summary>顯示深度(Bit)</summary>
        public int Depth {
            // Keeps only the low 8 bits of ColorType; the ColorType getter ORs the depth property
            // into that value.
            get { return ((int)this.ColorType) & 0xFF;}
        }

		/// <summary>顏色類型</summary>
		public HmiColorType ColorType {
			get {
				HmiColorType color;
				// Reads the raw lowercase keys "color" and "depth" without GetProperty. An unknown
				// or missing color string falls back to Color, and "Mono" maps to Gray.
				if(((string)_property["color"]) == "Color") {
					color = HmiColorType.Color;
				} else if(((string)_property["color"]) == "Gray") {
					color = HmiColorType.Gray;
				} else if(((string)_property["color"]) == "Mono") {
					color = HmiColorType.Gray;
				} else {
					color = HmiColorType.Color;
				}
				// A missing depth property throws when the null is unboxed to int.
				int depth = (int)_property["depth"];
				color = color | (HmiColorType)depth;
				return color;
			}
		}

        /// <summary>通訊設備列表</summary>
		public AbstractPort[] CommPort {
			get { return (AbstractPort[])_CommPort.ToArray(typeof(AbstractPort));}
		}

        /// <summary>按鍵集合</summary>
		public HmiButton[] Buttons {
			get { return ((HmiButton[])_buttons.ToArray(typeof(HmiButton)));}
		}


		/// <summary>讀取屬性參數</summary>
		/// <param name="key">參數名稱</param>
		/// <returns>參數值</returns>
		public object GetProperty(string key) {
			key = key.ToLower();
			if(_property.ContainsKey(key)) {
				return _property[key];
			}
			return null;
		}

		/// <summary>讀取屬性參數</summary>
		/// <param name="key">參數名稱</param>
        /// <param name="defaultValue">預設回傳值</param>
		/// <returns>參數值</returns>
        public object GetProperty(string key, object defaultValue) {
            key = key.ToLower();
            if(_property.ContainsKey(key)) {
                return _property[key];
            }
            return defaultValue;
        }

		/// <summary>
		/// 從Xml檔中讀取設備描述設定，
		/// </summary>
		/// <param name="reader"></param>
		public void LoadFromXml(XmlTextReader reader) {
			if(reader.Name != "Module") {
				throw new Exception("讀取Xml格式錯誤!");
			}
			_Name = reader["Name"];

			// Reads until the closing Module tag. End tags of child elements are skipped, and any
			// element other than Property, Port or Button is ignored.
			while(reader.Read()) {
				if(reader.Name == "Module" && reader.NodeType == XmlNodeType.EndElement) {
					break;
				} else {
					if(reader.NodeType != XmlNodeType.EndElement) {
						switch(reader.Name) {
							case "Property":
								// Type must be a name that Type.GetType can resolve, such as
								// System.Int32; the value string is converted to that type. A
								// repeated key throws in Hashtable.Add.
								System.Type type   = System.Type.GetType(reader["Type"]);
								object value = Convert.ChangeType(reader["Value"],type);
								_property.Add(reader["Key"].ToLower(),value);
								break;
							case "Port":
								// AbstractPort.Create receives the reader while it is positioned
								// on the Port element.
								_CommPort.Add(AbstractPort.Create(reader));
								break;
							case "Button":
								int id = Convert.ToInt32(reader["ID"]);
								string name = reader["Name"];
								int vKey = Convert.ToInt32(reader["VirtualKey"]);
								_buttons.Add(new HmiButton(id,name,vKey));
								break;
						}
					}
				}
			}
		}
		
		/// <summary>物件的字串形式</summary>
		/// <returns>回應設備名稱</returns>
		public override string ToString() {
			return this.Name;
		}
	}
}
