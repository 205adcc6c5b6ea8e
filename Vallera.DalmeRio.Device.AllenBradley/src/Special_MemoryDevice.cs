/*
 * Describes one special register area whose addresses carry a named sub-element and an optional
 * bit, set up from XML and converted to and from symbol text. LoadFromXml fills in the ranges,
 * symbol and allowed types, and it builds two name/value lists from nested SubElement and
 * BitElement blocks. ConvertToPlcAddress parses "Symbol[file]:element[.sub][/bit]", then stores
 * the sub-element value above the low four bits of SubAddress and the bit number in those four
 * bits. ConvertToString turns such an address back into text with the same lists.
 * CheckMemoryDevice guards all three public conversions and accepts only single-item addresses in
 * slot 0 whose sub-element value is in the list.
 */
using System;
using Vallera.DalmeRio;
using System.Collections;
using System.Xml;

namespace Vallera.DalmeRio.Device.AllenBradley
{
	/// <summary>
	/// Summary description for Special_MemoryDevice.
	/// </summary>
	public class Special_MemoryDevice : IMemoryDevice
    {
		#region member
		private string _deviceSymbolCaption;
		private string _deviceSymbol;
		private int _deviceID;
		private int _fileNoMin;
		private int _fileNoMax;
		private int _elementMin;
		private int _elementMax;
		private bool _haveSubElement;
		private int _dataType;
		private int _numberOfBits;
		private int _alignment;
		private int _step;
		/// <summary>
		/// File number used when the text has nothing between the symbol and the colon.
		/// </summary>
		private int _defaultFileNo;
		/// <summary>
		/// Arrays are not allowed unless the XML turns them on.
		/// </summary>
		private bool _supportArray = false;
		/// <summary>
		/// Filled from SubElement blocks. Each value is compared with SubAddress&gt;&gt;4 and each
		/// name is written after a dot; with the list empty, every address fails the check.
		/// </summary>
		private ArrayList _subElementList = new ArrayList();
		/// <summary>
		/// Filled from BitElement blocks. Each value is compared with the low four bits of
		/// SubAddress, so a bit can be written by name instead of by number.
		/// </summary>
		private ArrayList _bitElementList = new ArrayList();
		private int[] _supportDataType = new int[0];
		#endregion

		#region private method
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
		public Special_MemoryDevice()
		{
			
		}
		public override string ToString()
		{
			return this._deviceSymbolCaption;
		}
		/// <summary>
		/// Reads Name and Value up to &lt;/SubElement&gt; and appends one entry to the list. A
		/// missing Name stays "" and a missing Value stays 0.
		/// </summary>
		private void CreateSubElement(System.Xml.XmlReader reader)
		{
			string name ="";
			int value =0;
			while(reader.Read())
			{
				if (reader.Name == "SubElement" && reader.NodeType == XmlNodeType.EndElement)
				{
					this._subElementList.Add(new RegisterSubElement(name,value));
					return;
				}
				if(reader.NodeType!=XmlNodeType.EndElement)
				{
					switch(reader.Name)
					{
						case "Name":
							name = reader.ReadString();
							break;
						case "Value":
							value = Convert.ToInt32(reader.ReadString());
							break;
					}
				}
			}
		}
		/// <summary>
		/// Works like CreateSubElement but reads up to &lt;/BitElement&gt; and adds the entry to
		/// the bit list.
		/// </summary>
		private void CreateBitElement(System.Xml.XmlReader reader)
		{
			string name ="";
			int value =0;
			while(reader.Read())
			{
				if (reader.Name == "BitElement" && reader.NodeType == XmlNodeType.EndElement)
				{
					this._bitElementList.Add(new RegisterSubElement(name,value));
					return;
				}
				if(reader.NodeType!=XmlNodeType.EndElement)
				{
					switch(reader.Name)
					{
						case "Name":
							name = reader.ReadString();
							break;
						case "Value":
							value = Convert.ToInt32(reader.ReadString());
							break;
					}
				}
			}
		}
		/// <summary>
		/// Checks a packed address against this area; it also fails unless the address's
		/// sub-element value appears in the sub-element list.
		/// </summary>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			if(address.DeviceID != this.DeviceID) return false;
			// Only a single item is accepted.
			if(address.Length <= 0  || address.Length > 1)return false;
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
			int fileNo = (address.Address>>16)&0xffff;
			int slot = (address.Address>>8)&0xff;
			int element = (address.Address)&0xff;
			// The slot bits must be zero, because ConvertToPlcAddress never sets them.
			if(slot != 0) return false;
			if(fileNo < this._fileNoMin)return false;
			if(fileNo > this._fileNoMax)return false;
			if(element < this._elementMin)return false;
			if(element > this._elementMax)return false;
			// Non-bit types must have zero in the bit nibble of SubAddress.
			if(address.DataType != (int)DataTypes.Bit && (address.SubAddress&0x000f)!=0)return false;

			// A text with no ".sub" packs sub-element 0, so such text works only if some entry has
			// value 0.
			foreach(RegisterSubElement subElement in this._subElementList)
			{
				if((address.SubAddress>>4) == subElement.Value)return true;
			}
			return false;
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
		public int DefaultFileNo
		{
			get{return this._defaultFileNo;}
		}
		public int FileNo_Max
		{
			get{return this._fileNoMax;}
		}
		public int FileNo_Min
		{
			get{return this._fileNoMin;}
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
		/// <summary>
		/// Each call builds a new array in the order the entries were loaded.
		/// </summary>
		public RegisterSubElement[] SubElements
		{
			get
			{
				return (RegisterSubElement[])_subElementList.ToArray(typeof(RegisterSubElement));
			}
		}
		public RegisterSubElement[] BitElements
		{
			get
			{
				return (RegisterSubElement[])_bitElementList.ToArray(typeof(RegisterSubElement));
			}
		}
		#endregion

		#region public method
		/// <summary>
		/// Gives "" for an address that fails the check. Example: symbol "S", file 2, element 5,
		/// Bit with SubAddress 0x23, a sub-element "ACC" with value 2 and no bit name for 3 gives
		/// "S2:5.ACC/3".
		/// </summary>
		public virtual string ConvertToString(PlcAddress address)
		{
			if(this.CheckMemoryDevice(address) == false) return "";
			string ret = this.DeviceSymbol;
			int fileNo = (address.Address>>16)&0xff;
			int element = (address.Address)&0xff;
			ret += fileNo.ToString() + ":" + element.ToString();
			// Uses the first entry whose value matches; an entry with an empty name writes no dot.
			foreach(RegisterSubElement subElement in this._subElementList)
			{
				if((address.SubAddress>>4) == subElement.Value)
				{
					if(subElement.Name != "")
					{
						ret += "." + subElement.Name;
					}
					break;
				}
			}
			if(address.DataType == (int)DataTypes.Bit)
			{
				// A bit name is used when one matches; otherwise the bit number is written.
				foreach(RegisterSubElement bitElement in this._bitElementList)
				{
					if((address.SubAddress&0xf) == bitElement.Value)
					{
						ret += "/" + bitElement.Name;
						return ret;
					}
				}
				ret += "/" +(address.SubAddress&0xf);
			}
			return ret;
		}

		public virtual bool ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output)
		{
			string targetSymbol = symbol.Trim().ToUpper();
			PlcAddress adr = new PlcAddress(this.DeviceID,0,0,0,length);
			if(targetSymbol.StartsWith(this.DeviceSymbol) == false)return false;
			// Only a length of exactly 1 is accepted.
			if(length <= 0  || length > 1) return false;
			targetSymbol = targetSymbol.Substring(DeviceSymbol.Length);

			int pointer = targetSymbol.IndexOf( ":", 0 );
			if(pointer == -1) return false;
			// Get File No.
			int fileNo = this._defaultFileNo;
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
			// Check bit
			int subAddr = 0;
			// The bit part is cut off the end first, so the later dot search sees only the element
			// and the sub-element name.
			if(type == (int)DataTypes.Bit)
			{
				pointer = targetSymbol.IndexOf("/",0);
				if(pointer < 0 || pointer == targetSymbol.Length-1) return false;
				string bitName = targetSymbol.Substring(pointer+1);
				// Get bit number
				subAddr = -1;
				foreach(RegisterSubElement bitElement in this._bitElementList)
				{
					// The input is already upper-cased, so this is an exact match against the
					// stored name.
					if(bitName == bitElement.Name)
					{
						subAddr = bitElement.Value;
						targetSymbol = targetSymbol.Substring(0,pointer);
						break;
					}
				}
				if(subAddr == -1)
				{
					if(NumericConvert.IsNumeric(targetSymbol.Substring(pointer+1),NumericConvert.NumericType.Decimal))
					{
						subAddr = Convert.ToInt32(targetSymbol.Substring(pointer+1));
						targetSymbol = targetSymbol.Substring(0,pointer);
					}
					else
					{
						return false;
					}
				}
			}
			if(subAddr < 0 || subAddr > 15)return false;								// Bit check
			// Check sub-element
			int sub = 0;
			// The ".sub" part is optional; without it the sub-element value stays 0.
			pointer = targetSymbol.IndexOf(".",0);
			if(pointer != -1)
			{
				if(pointer == targetSymbol.Length-1) return false;
				string subName = targetSymbol.Substring(pointer+1);
				// Get sub-element number
				sub = -1;
				foreach(RegisterSubElement subElement in this._subElementList)
				{
					if(subName == subElement.Name)
					{
						sub = subElement.Value;
						targetSymbol = targetSymbol.Substring(0,pointer);
						break;
					}
				}
				if(sub == -1)
				{
					// An unknown sub-element name fails, and unlike bits it has no numeric
					// fallback.
					return false;
				}
			}
			// Get Element No.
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
			adr.Address = element|(fileNo<<16);
			adr.DataType = type;
			// Example: sub-element value 2 and bit 3 give (2<<4)|3 = 35.
			adr.SubAddress = (sub<<4)|subAddr;
			/////////////////////////////////////
			if(this.CheckMemoryDevice(adr) == false)return false;
			output.Address = adr.Address;
			output.DataType = adr.DataType;
			output.DeviceID = adr.DeviceID;
			output.SubAddress = adr.SubAddress;
			output.Length = adr.Length;
			/////////////////////////////////////
			return true;
		}

		/// <summary>
		/// Works like the I/O version, except that SubElement and BitElement blocks are passed to
		/// helpers that read up to their end tags.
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
						case "DefaultFileNo":							this._defaultFileNo = Convert.ToInt32(reader.ReadString());break;
						case "FileNoMin":								this._fileNoMin = Convert.ToInt32(reader.ReadString());break;
						case "FileNoMax":								this._fileNoMax = Convert.ToInt32(reader.ReadString());break;
						case "HaveSubElement":							this._haveSubElement = Convert.ToBoolean(reader.ReadString());break;
						case "ElementMin":								this._elementMin = Convert.ToInt32(reader.ReadString());break;
						case "ElementMax":								this._elementMax = Convert.ToInt32(reader.ReadString());break;
						case "DataType":								this._dataType = this.GetDataTypeValue(reader.ReadString());break;
						case "NumberOfBits":							this._numberOfBits = Convert.ToInt32(reader.ReadString());break;
						case "Alignment":								this._alignment = Convert.ToInt32(reader.ReadString());break;
						case "Step":									this._step = Convert.ToInt32(reader.ReadString());break;
						case "SupportDataType":
							int a = this.GetDataTypeValue(reader.ReadString());
							arrayIntDataType.Add(a);
							break;
						case "SubElement":								this.CreateSubElement(reader);break;
						case "BitElement":								this.CreateBitElement(reader);break;
						case "SupportArray":							this._supportArray = Convert.ToBoolean(reader.ReadString());break;
					}
				}
			}
			this._supportDataType = (int[])arrayIntDataType.ToArray(typeof(int));
		}

		/// <summary>
		/// No stepping is done: a valid address comes back unchanged and an invalid one gives
		/// PlcAddress.Empty.
		/// </summary>
		public virtual PlcAddress GetNextElement(PlcAddress address)
		{
			if(this.CheckMemoryDevice(address) == false) return PlcAddress.Empty;
			return address;
		}
		#endregion
	}
}
