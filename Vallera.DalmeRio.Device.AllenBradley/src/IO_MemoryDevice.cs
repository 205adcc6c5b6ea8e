/*
 * Describes one I/O memory area, set up from XML, and converts between symbol text and packed PLC
 * addresses. LoadFromXml must run first. It fills in the ranges, symbol, bit width and allowed
 * data types, and until then no data type is allowed, so every address fails CheckMemoryDevice.
 * ConvertToPlcAddress parses "Symbol[file]:slot.element[/bit]", packs the parts into one integer
 * and runs the result through CheckMemoryDevice, the same check that guards ConvertToString and
 * GetNextElement. The packed integer holds the element in bits 0-7, the slot in bits 8-15 and the
 * file number from bit 16 up.
 */
using System;
using Vallera.DalmeRio;
using System.Collections;
using System.IO;
using System.Xml;

namespace Vallera.DalmeRio.Device.AllenBradley
{
	/// <summary>
	/// Summary description for IO_MemoryDevice.
	/// </summary>	
    public class IO_MemoryDevice : IMemoryDevice
    {
		#region member
        /// <summary>
        /// Caption text that ToString returns, kept trimmed.
        /// </summary>
        private string _deviceSymbolCaption;
        /// <summary>
        /// Kept trimmed and upper-cased so that it matches the prefix of the upper-cased input in
        /// ConvertToPlcAddress.
        /// </summary>
        private string _deviceSymbol;
        private int _deviceID;
        private int _fileNoMin;
        private int _fileNoMax;
        private int _slotMin;
        private int _slotMax;
        private int _elementMin;
        private int _elementMax;
        private bool _haveSubElement;
        private int _dataType;
        /// <summary>
        /// Bits per element, used as the divisor in the span and stepping math and as the upper
        /// bound for bit numbers; it must be positive or those divisions throw.
        /// </summary>
        private int _numberOfBits;
        private int _alignment;
        private int _step;
        /// <summary>
        /// Arrays stay allowed unless the XML sets SupportArray to false.
        /// </summary>
        private bool _supportArray = true;
        /// <summary>
        /// Stays empty until LoadFromXml fills it, and an empty list makes CheckMemoryDevice reject
        /// every address.
        /// </summary>
        private int[] _supportDataType = new int[0];
		#endregion

		#region private method
		/// <summary>
		/// Matches the type name without regard to case; an unknown name gives 0.
		/// </summary>
		private int GetDataTypeValue(string str)
		{
			switch(str.ToUpper())
			{
				case "BIT":return (int)DataTypes.Bit;
				case "CHAR":return (int)DataTypes.Char;
				case "BYTE":return (int)DataTypes.Byte;
				case "INT":return (int)DataTypes.Int;
				case "WORD":return (int)DataTypes.Word;
				case "LONG":return (int)DataTypes.Long;
				case "DWORD":return (int)DataTypes.DWord;
				case "FLOAT":return (int)DataTypes.Float;
				default:return 0;
			}
		}
		#endregion
		#region constructor
		public IO_MemoryDevice()
		{
		}
		public override string ToString()
		{
			return this._deviceSymbolCaption;
		}
		/// <summary>
		/// Decides whether a packed address lies wholly inside this area for its type and length;
		/// every public conversion depends on it.
		/// </summary>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			if(address.DeviceID != this.DeviceID) return false;
			if(address.Length == 0)return false;
			if(address.Length > 1 && this.SupportArray == false)return false;
			if(address.Length>1 && address.DataType==(int)DataTypes.Bit)return false;
			bool isSupported = false;
			foreach(int d in this.SupportDataType)
			{
				if(address.DataType==d)
				{
					isSupported = true;
					break;
				}
			}
			if(isSupported == false)return false;
			// Unpacks the integer the same way ConvertToPlcAddress packs it: file from bit 16 up,
			// slot in bits 8-15, element in bits 0-7.
			int fileNo = (address.Address>>16)&0xffff;
			int slot = (address.Address>>8)&0xff;
			int element = (address.Address)&0xff;
			if(slot < this._slotMin)return false;
			if(slot > this._slotMax)return false;
			if(fileNo < this._fileNoMin)return false;
			if(fileNo > this._fileNoMax)return false;
			if(element < this._elementMin)return false;
			if(element > this._elementMax)return false;
			// Converts the request to a bit count, adds the starting bit, and turns that into how
			// many elements past the first it reaches. Example with 16 bits per element: Word,
			// Length 3, SubAddress 0 gives 48 bits, and (48-1)/16 = 2, so element+2 must not
			// exceed ElementMax. A type the switch does not list leaves 0 here, and (0-1)/16 is 0
			// in C#.
			int maxElementByBits = 0;
			switch(address.DataType&0xf)
			{
				case (int)DataTypes.Bit:maxElementByBits = address.Length;break;
				case (int)DataTypes.Byte:maxElementByBits = address.Length*8;break;
				case (int)DataTypes.Word:maxElementByBits = address.Length*16;break;
				case (int)DataTypes.DWord:case (int)DataTypes.Float&0xf:maxElementByBits = address.Length*32;break;
			}
			maxElementByBits += address.SubAddress;
			maxElementByBits = (maxElementByBits-1)/this.NumberOfBits;
			// Rejects an array whose last element would run past ElementMax, even when its first
			// element fits.
			if(element+maxElementByBits > this._elementMax)return false;
			if(address.DataType == (int)DataTypes.Bit)
			{
				// The bit number must be below NumberOfBits, which is tighter than the 0-15 check
				// in ConvertToPlcAddress when fewer bits are configured.
				if(address.SubAddress<0 || address.SubAddress >= this.NumberOfBits)return false;
			}
			// Only bit addresses may carry a sub-address.
			if(address.DataType != (int)DataTypes.Bit && address.SubAddress!=0)return false;
			return true;
		}
		#endregion

		#region property
		public int DeviceID
		{
			get{return _deviceID;}
		}
		public string DeviceSymbolCaption
		{
			get{return _deviceSymbolCaption;}
		}
		public string DeviceSymbol
		{
			get{return _deviceSymbol;}
		}
		public int FileNo_Max
		{
			get{return this._fileNoMax;}
		}
		public int FileNo_Min
		{
			get{return this._fileNoMin;}
		}
        public int Slot_Max
        {
            get{return this._slotMax;}
        }
        public int Slot_Min
        {
            get{return this._slotMin;}
        }
        public bool HaveSubElement
        {
            get{return this._haveSubElement;}
        }
        public int ElementMin
        {
            get{return this._elementMin;}
        }
        public int ElementMax
        {
            get{return this._elementMax;}
        }
		public int DataType
		{
			get{return this._dataType;}
		}
		public int NumberOfBits
		{
			get{return this._numberOfBits;}
		}
        public int Alignment
        {
            get{return this._alignment;}
        }
		public int Step
		{
			get{return this._step;}
		}
		public int[] SupportDataType
		{
			get {return _supportDataType;}
		}
		public bool SupportArray
		{
			get{return this._supportArray;}
		}
		#endregion

		#region public method
		/// <summary>
		/// Gives "" for an address that fails the check. The text carries only the slot and the
		/// element. Example: symbol "X", slot 1, element 4, Bit with SubAddress 2 gives "X:1.4/2".
		/// </summary>
		public virtual string ConvertToString(PlcAddress address)
		{
			if(this.CheckMemoryDevice(address) == false) return "";
			string ret = this.DeviceSymbol;
			int slot = (address.Address>>8)&0xff;
			int element = (address.Address)&0xff;
			ret += ":" + slot.ToString() + "." + element.ToString();
			if(address.DataType == (int)DataTypes.Bit)
			{
				ret += "/" + address.SubAddress.ToString();
			}
			return ret;
		}

		/// <summary>
		/// Parses the text and fills output only on success. Example with symbol "X" and type Bit:
		/// "x3:1.4/2" becomes "3:1.4/2" after the prefix is removed, which gives file 3, slot 1,
		/// bit 2 and element 4.
		/// </summary>
		public virtual bool ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output)
		{
			string targetSymbol = symbol.Trim().ToUpper();
			PlcAddress adr = new PlcAddress(this.DeviceID,0,0,0,length);
			if(targetSymbol.StartsWith(this.DeviceSymbol) == false)return false;
			if(length <= 0) return false;
			if(length > 1 && this.SupportArray == false)return false;
			targetSymbol = targetSymbol.Substring(DeviceSymbol.Length);

			int pointer = targetSymbol.IndexOf( ":", 0 );
			if(pointer == -1) return false;
			// Get File No.
			int fileNo = this._fileNoMin;
			// Digits before the colon give the file number. A colon at the very start leaves the
			// file at FileNo_Min, and the else branch removes just the colon.
			if(pointer > 0)
			{
				if(NumericConvert.IsNumeric(targetSymbol.Substring(0,pointer),NumericConvert.NumericType.Decimal))
				{
					fileNo = Convert.ToInt32(targetSymbol.Substring(0,pointer));
					targetSymbol = targetSymbol.Substring(pointer+1);
				}
				else
				{
					return false;
				}
			}
			else
			{
				targetSymbol = targetSymbol.Substring(1);
			}
			if(fileNo < this._fileNoMin || fileNo > this._fileNoMax)return false;		// FileNo check
			// Get Slot No.
			int slot = 0;
			pointer = targetSymbol.IndexOf( ".", 0 );
			// Needs at least one digit before the dot, since the slot is required.
			if(pointer <= 0) return false;
			if(NumericConvert.IsNumeric(targetSymbol.Substring(0,pointer),NumericConvert.NumericType.Decimal))
			{
				slot = Convert.ToInt32(targetSymbol.Substring(0,pointer));
				targetSymbol = targetSymbol.Substring(pointer+1);
			}
			else
			{
				return false;
			}
			if(slot < this._slotMin || slot > this._slotMax)return false;				// Slot check
			// Check bit
			int subAddr = 0;
			// The bit is cut off the end first, so the remaining text is the element number alone.
			if(type == (int)DataTypes.Bit)
			{
				pointer = targetSymbol.IndexOf("/",0);
				if(pointer <= 0 || pointer == targetSymbol.Length-1) return false;
				if(NumericConvert.IsNumeric(targetSymbol.Substring(pointer+1,targetSymbol.Length-pointer-1),NumericConvert.NumericType.Decimal))
				{
					subAddr = Convert.ToInt32(targetSymbol.Substring(pointer+1, targetSymbol.Length-pointer-1));
					targetSymbol = targetSymbol.Substring(0,pointer);
				}
				else
				{
					return false;
				}
			}
			// Allows bits 0-15 here; CheckMemoryDevice later limits the bit to NumberOfBits.
			if(subAddr < 0 || subAddr > 15)return false;								// Bit check
			int element = 0;
			if(NumericConvert.IsNumeric(targetSymbol,NumericConvert.NumericType.Decimal))
			{
				element = Convert.ToInt32(targetSymbol);
			}
			else
			{
				return false;
			}
			if(element < this._elementMin || element > this._elementMax)return false;	// Element check
			// Example: element 4, slot 1, file 3 gives 4 + 256 + 196608 = 196868.
			adr.Address = element|(slot<<8)|(fileNo<<16);
			adr.DataType = type;
			adr.SubAddress = subAddr;
			/////////////////////////////////////
			if(this.CheckMemoryDevice(adr) == false)return false;
			// Copied field by field only after every check passes, so output stays as it was on
			// any failure.
			output.Address = adr.Address;
			output.DataType = adr.DataType;
			output.DeviceID = adr.DeviceID;
			output.SubAddress = adr.SubAddress;
			output.Length = adr.Length;
			/////////////////////////////////////
			return true;
		}

		/// <summary>
		/// Reads child elements until &lt;/Information&gt; and sets the matching field for each
		/// name it knows; other names are skipped.
		/// </summary>
		public virtual void LoadFromXml(System.Xml.XmlReader reader)
		{
			ArrayList arrayIntDataType = new ArrayList();

			while(reader.Read())
			{
				if (reader.Name == "Information" && reader.NodeType == XmlNodeType.EndElement)break;
				if(reader.NodeType!=XmlNodeType.EndElement)
				{
					switch(reader.Name)
					{
						case "ID":										this._deviceID = Convert.ToInt32(reader.ReadString());break;
						case "SymbolCaption":
							this._deviceSymbolCaption = reader.ReadString();
							this._deviceSymbolCaption = this._deviceSymbolCaption.Trim();
							break;
						case "Symbol":
							this._deviceSymbol = reader.ReadString();
							this._deviceSymbol = this._deviceSymbol.Trim().ToUpper();
							break;
						case "FileNoMin":								this._fileNoMin = Convert.ToInt32(reader.ReadString());break;
						case "FileNoMax":								this._fileNoMax = Convert.ToInt32(reader.ReadString());break;
						case "SlotMin":									this._slotMin = Convert.ToInt32(reader.ReadString());break;
						case "SlotMax":									this._slotMax = Convert.ToInt32(reader.ReadString());break;
						case "HaveSubElement":							this._haveSubElement = Convert.ToBoolean(reader.ReadString());break;
						case "ElementMin":								this._elementMin = Convert.ToInt32(reader.ReadString());break;
						case "ElementMax":								this._elementMax = Convert.ToInt32(reader.ReadString());break;
						case "DataType":								this._dataType = this.GetDataTypeValue(reader.ReadString());break;
						case "NumberOfBits":							this._numberOfBits = Convert.ToInt32(reader.ReadString());break;
						case "Alignment":								this._alignment = Convert.ToInt32(reader.ReadString());break;
						case "Step":									this._step = Convert.ToInt32(reader.ReadString());break;
						// May appear more than once, and each entry adds one allowed type.
						case "SupportDataType":
							int a = this.GetDataTypeValue(reader.ReadString());
							arrayIntDataType.Add(a);
							break;
						case "SupportArray":							
							this._supportArray = Convert.ToBoolean(reader.ReadString());
							break;
					}
				}
			}
			// Replaces the allowed-type list only once the whole block has been read.
			this._supportDataType = (int[])arrayIntDataType.ToArray(typeof(int));
		}

		/// <summary>
		/// Steps past the bits that the address covers and returns the following position. It
		/// returns PlcAddress.Empty if the input fails the check, and the input itself if the next
		/// position falls outside the area.
		/// </summary>
		public virtual PlcAddress GetNextElement(PlcAddress address)
		{
			PlcAddress returnAddr = address;
			if(this.CheckMemoryDevice(address) == false) return PlcAddress.Empty;
			int maxElementByBits = 0;
			switch(address.DataType)
			{
				case (int)DataTypes.Bit:maxElementByBits = address.Length*1;break;
				case (int)DataTypes.Word:maxElementByBits = address.Length*16;break;
				case (int)DataTypes.DWord:case (int)DataTypes.Float&0xf:maxElementByBits = address.Length*32;break;
			}
			maxElementByBits += address.SubAddress;
			int fileNo = (address.Address>>16)&0xff;
			int slot = (address.Address>>8)&0xff;
			int element = (address.Address)&0xff;
			// Whole elements move the element number and the remainder becomes the new bit.
			// Example with 16 bits per element: Bit at element 4, SubAddress 15, Length 1 gives 16
			// bits, which leads to element 5, SubAddress 0.
			element+=maxElementByBits/this.NumberOfBits;	
			if(element> this._elementMax)return address;
			returnAddr.Address = (fileNo<<16) + (slot<<8) + element;
			returnAddr.SubAddress=maxElementByBits%this.NumberOfBits;
			System.Console.WriteLine(returnAddr.Address.ToString());
			System.Console.WriteLine(returnAddr.SubAddress.ToString());
			if(this.CheckMemoryDevice(returnAddr) == false)return address;
			return returnAddr;
		}
		#endregion
	}
}
