/*
 * Describes one addressable memory area of the controller, whose limits come from an XML block. It
 * parses text addresses of the form symbol, optional file number, colon, element, and for bits a
 * slash and bit number. A parsed address is packed as file number shifted left 16 with the element
 * in the low byte. CheckMemoryDevice is the shared gate: parsing, formatting and stepping to the
 * next element all pass through it. LoadFromXml must run before any other call, because every
 * limit, including the bits per element used as a divisor, is set only there.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.AllenBradley
{
	public class General_MemoryDevice : IMemoryDevice
	{
		private string _deviceSymbolCaption;
		private string _deviceSymbol;
		private int _deviceID;
		private int _fileNoMin;
		private int _fileNoMax;
		private int _elementMin;
		private int _elementMax;
		private Boolean _haveSubElement;
		private int _dataType;
		private int _numberOfBits;
		private int _alignment;
		private int _step;
        
        private int _defaultFileNo;

        /// <summary>
        /// Arrays are allowed unless the XML says otherwise. The supported type list starts empty,
        /// and an empty list makes CheckMemoryDevice reject every address.
        /// </summary>
        private Boolean _supportArray = true;
        private int[] _supportDataType=new int[0];
        

		public General_MemoryDevice()
		{
		}

		/// <summary>
		/// The match ignores case, so "word" and "WORD" are the same. Unknown names give 0.
		/// </summary>
		private int GetDataTypeValue(string str)
		{
			switch (str.ToUpper())
			{
				case "BIT": return (int)DataTypes.Bit;
				case "CHAR": return (int)DataTypes.Char;
				case "BYTE": return (int)DataTypes.Byte;
				case "INT": return (int)DataTypes.Int;
				case "WORD": return (int)DataTypes.Word;
				case "LONG": return (int)DataTypes.Long;
				case "DWORD": return (int)DataTypes.DWord;
				case "FLOAT": return (int)DataTypes.Float;
			}
			return 0;
		}


		public override string ToString()
		{
			return _deviceSymbolCaption;
		}

		/// <summary>
		/// Accepts an address only if all of these hold: it belongs to this device, its length is
		/// nonzero, arrays are allowed when it is an array, and it is not a bit array. Its type
		/// must be listed, page bits 8-15 must be 0, and file, first element and last element must
		/// be in range. The bit offset must be valid for the type.
		/// </summary>
		private Boolean CheckMemoryDevice(PlcAddress address)
		{
			if (address.DeviceID != this.DeviceID)
				return false;
			if (address.Length == 0)
				return false;
			if (address.Length > 1 && !this.SupportArray)
				return false;
            if (address.Length > 1 && address.DataType == (int)DataTypes.Bit)
                return false;

			//Check Supported DataType...
			Boolean ok=false;
			foreach(int val in this.SupportDataType)
			{
				if (address.DataType == val)
				{
					ok = true;
					break;
				}
			}
			if (!ok)
				return false;

			//Check Address Range...
			int FileNo = (address.Address >> 16) & 0xFFFF;
			int PageNo = (address.Address >> 8) & 0xFF;
			int Element = (address.Address >> 0) & 0xFF;
			if (PageNo != 0)
				return false;
			if (FileNo < _fileNoMin)
				return false;
			if (FileNo > _fileNoMax)
				return false;
			if (Element < _elementMin)
				return false;
			if (Element > _elementMax)
				return false;

			//Check Length...
			int BitLength = 0;
			// Finds how many elements the value spans past the first. For 4 words on 16-bit
			// elements, (64-1)/16 = 3, so Element+3 must not pass ElementMax. A single bit at
			// offset 5 gives (1+5-1)/16 = 0.
			switch (address.DataType & 0xF)
			{
				case (int)DataTypes.Bit: BitLength = address.Length; break;
				case (int)DataTypes.Byte: BitLength = address.Length * 8; break;
				case (int)DataTypes.Word: BitLength = address.Length * 16; break;
				case (int)DataTypes.DWord:
				case (int)DataTypes.Float: BitLength = address.Length * 32; break;
			}
			BitLength += address.SubAddress;
			// NumberOfBits must be nonzero here, or this division throws.
			BitLength = (BitLength - 1) / _numberOfBits;
			if (Element + BitLength > _elementMax)
				return false;
            
			//Check SubAddress...
			if (address.DataType == (int)DataTypes.Bit)
			{
				if (address.SubAddress < 0 || address.SubAddress >= _numberOfBits)
					return false;
			}
			if (address.DataType != (int)DataTypes.Bit && address.SubAddress != 0)
				return false;
			
			return true;
		}


		#region public Variables

		public int DeviceID { get { return _deviceID; } }
		public string DeviceSymbolCaption { get { return _deviceSymbolCaption; } }
		public string DeviceSymbol { get { return _deviceSymbol; } }
		public int DefaultFileNo { get { return _defaultFileNo; } }
		public int FileNo_Max { get { return _fileNoMax; } }
		public int FileNo_Min { get { return _fileNoMin; } }
		public Boolean HaveSubElement { get { return _haveSubElement; } }
		public int ElementMin { get { return _elementMin; } }
		public int ElementMax { get { return _elementMax; } }
		public int DataType { get { return _dataType; } }
		public int NumberOfBits { get { return _numberOfBits; } }
		public int Alignment { get { return _alignment; } }
		public int Step { get { return _step; } }
        public int[] SupportDataType { get { return _supportDataType; } }
		public Boolean SupportArray { get { return _supportArray; } }
		#endregion

		#region IMemoryDevice Members

		/// <summary>
		/// Formats the reverse of ConvertToPlcAddress. With symbol "B", file 3, element 5 and bit
		/// 2, the result is "B3:5/2". An address that fails the checks gives "".
		/// </summary>
		public virtual string ConvertToString(PlcAddress address)
		{
			//Check MemoryDevice and Address Range...
			if (!CheckMemoryDevice(address))
				return "";

			string str = DeviceSymbol;
			int FileNo = (address.Address >> 16) & 0xFF;
			int Element = (address.Address >> 0) & 0xFF;
			str += FileNo.ToString() + ":" + Element.ToString();
			if (address.DataType == (int)DataTypes.Bit)
				str += "/" + address.SubAddress.ToString();
				
			return str;
		}

		/// <summary>
		/// Example with symbol "B": " b3:5/2 " as a Bit becomes "B3:5/2". The file is 3, the bit is
		/// 2 and the element is 5, so Address is 5 | (3 &lt;&lt; 16). The output is written only
		/// after every check passes. On false it is left as passed in.
		/// </summary>
		public virtual Boolean ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			string str = symbol.Trim().ToUpper();
			PlcAddress address = new PlcAddress(this.DeviceID, 0, 0, 0, length);

			if (!str.StartsWith(this.DeviceSymbol))
				return false;
			if (length <= 0)
				return false;
			if (length > 1 && !this.SupportArray)
				return false;
			
			//Check Separator...
			str = str.Substring(this.DeviceSymbol.Length);
			int	i = str.IndexOf(":", 0);
			if (i == -1)
				return false;
			// Text with nothing before the colon, such as "B:5", uses DefaultFileNo.
			int FileNo = _defaultFileNo;
			if (i > 0)//Read FileNo...
			{
				if (NumericConvert.IsNumeric(str.Substring(0, i), NumericConvert.NumericType.Decimal))
				{
					FileNo = Convert.ToInt32(str.Substring(0, i));
					str = str.Substring(i + 1);
				}
				else
					return false;
			}
			else
				str = str.Substring(1);

			if (FileNo < _fileNoMin || FileNo > _fileNoMax)
				return false;

            //Check Bit is in SubAddress
            int Bit = 0;
            // Only Bit requests read a "/n" suffix. The slash must have text on both sides.
            if (type == (Int32)DataTypes.Bit)
            {
                i = str.IndexOf("/", 0);
                if (i <= 0 || i == str.Length - 1)
                    return false;

                if (NumericConvert.IsNumeric(str.Substring(i + 1, str.Length - i - 1), NumericConvert.NumericType.Decimal))
                {
                    Bit = Convert.ToInt32(str.Substring(i + 1, str.Length - i - 1));
                    str = str.Substring(0, i);
                }
                else
                    return false;
            }

			// This fixed 0-15 limit applies first. CheckMemoryDevice then tightens it to
			// NumberOfBits.
			if (Bit < 0 || Bit > 15)
				return false;

			//Read Element Number...
			int Element = 0;
			if (NumericConvert.IsNumeric(str, NumericConvert.NumericType.Decimal))
			{
				Element = Convert.ToInt32(str);
			}
			else
				return false;

			if (Element < this.ElementMin || Element > this.ElementMax)
				return false;

			address.Address = Element | (FileNo << 16);
			address.DataType = type;
			address.SubAddress = Bit;

			//Check Range!!
			if (!CheckMemoryDevice(address))
				return false;

			output.Address = address.Address;
			output.DataType = address.DataType;
			output.DeviceID = address.DeviceID;
			output.SubAddress = address.SubAddress;
			output.Length = address.Length;

			return true;
		}

		/// <summary>
		/// Reads elements until the closing "Information" tag and copies each known element's text
		/// into its field. Unknown names are ignored. A repeated name overwrites the earlier value,
		/// except SupportDataType, where every occurrence is added.
		/// </summary>
		public virtual void LoadFromXml(XmlReader reader)
		{
			ArrayList supportDataTypeList = new ArrayList();
			while (reader.Read())
			{
                if (reader.Name == "Information" && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}

				if (reader.NodeType != XmlNodeType.EndElement)
				{
					switch (reader.Name)
					{
						case "ID":
							_deviceID = Convert.ToInt32(reader.ReadString());
							break;
						case "SymbolCaption":
							_deviceSymbolCaption = reader.ReadString();
							_deviceSymbolCaption = _deviceSymbolCaption.Trim();
							break;
						case "Symbol":
							_deviceSymbol = reader.ReadString();
							_deviceSymbol = _deviceSymbol.Trim().ToUpper();
							break;
						case "DefaultFileNo":
							_defaultFileNo = Convert.ToInt32(reader.ReadString());
							break;
						case "FileNoMin":
							_fileNoMin = Convert.ToInt32(reader.ReadString());
							break;
						case "FileNoMax":
							_fileNoMax = Convert.ToInt32(reader.ReadString());
							break;
						case "HaveSubElement":
							_haveSubElement = Convert.ToBoolean(reader.ReadString());
							break;
						case "ElementMin":
							_elementMin = Convert.ToInt32(reader.ReadString());
							break;
						case "ElementMax":
							_elementMax = Convert.ToInt32(reader.ReadString());
							break;
						case "DataType":
							_dataType = GetDataTypeValue(reader.ReadString());
							break;
						case "NumberOfBits":
							_numberOfBits = Convert.ToInt32(reader.ReadString());
							break;
						case "Alignment":
							_alignment = Convert.ToInt32(reader.ReadString());
							break;
						case "Step":
							_step = Convert.ToInt32(reader.ReadString());
							break;
						case "SupportDataType":
							supportDataTypeList.Add(GetDataTypeValue(reader.ReadString()));
							break;
                        case "SupportArray":
                            _supportArray = Convert.ToBoolean(reader.ReadString());
                            break;
					}
				}
			}
			// The supported type list is replaced only here, once the block has been read.
			_supportDataType = (int[])supportDataTypeList.ToArray(typeof(int));
		}

		/// <summary>
		/// Returns the address just after this value, or PlcAddress.Empty if the input fails the
		/// checks.
		/// </summary>
		public virtual PlcAddress GetNextElement(PlcAddress address)
		{
			PlcAddress next_address = address;

			//Check MemoryDevice and Address Range...
			if (!CheckMemoryDevice(address))
				return PlcAddress.Empty;

			//Find Bit Length...
			int BitLength = 0;
			// The type is matched exactly and Byte has no case, so a Byte address advances by its
			// bit offset alone.
			switch (address.DataType)
			{
				case (int)DataTypes.Bit: BitLength = address.Length; break;
				case (int)DataTypes.Word: BitLength = address.Length * 16; break;
				case (int)DataTypes.DWord: 
				case (int)DataTypes.Float: BitLength = address.Length * 32; break;
			}
			BitLength += address.SubAddress;

			int FileNo = (address.Address >> 16) & 0xFF;
			int PageNo = (address.Address >> 8) & 0xFF;
			int Element = (address.Address >> 0) & 0xFF;
            // Example: 3 words at element 10 on 16-bit elements give 48 bits, so the next address
            // is element 13 with offset 0. One bit at offset 15 gives 16 bits, so the next is the
            // following element at offset 0. Past ElementMax, the input address comes back
            // unchanged.
            Element += BitLength / this.NumberOfBits;
			//Check End Address Error...
            if (Element > _elementMax)
				return address;

			next_address.Address = (FileNo << 16) + (PageNo << 8) + Element;
            // The leftover bits become the bit offset within the new element.
            next_address.SubAddress = BitLength % this.NumberOfBits;

			if (!CheckMemoryDevice(next_address))
				return address;
            
			return next_address;
		}

		#endregion
	}
}
