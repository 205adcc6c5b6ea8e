/*
 * Loads one memory-device definition from an XML reader and exposes it through read-only
 * properties for derived device classes. LoadFromXml reads child elements by name until the
 * closing Information element, turning format and data-type text into values through the two
 * private lookup helpers. It fills the private fields that every getter returns. Until it runs,
 * the fields hold their defaults: zeros, nulls, SupportArray true and an empty SupportDataType
 * array. The address conversion and stepping methods are virtual, with base bodies that return
 * fixed values.
 */
using System;
using System.Collections;
using System.Xml;

namespace Vallera.DalmeRio.Device
{
	/// <summary>
	/// 实现读取Xml文件,设定DalmeRio的设备资料的基本属性
	/// </summary>
	public abstract class AbstractMemoryDevice:IMemoryDevice
	{
		#region 成员变量

		private			string			_deviceSymbolCaption;
		private			string			_deviceSymbol;
		private			int				_deviceID;
		private			AddressFormats	_addressFormat;
		private			int				_address_Max;
		private			int				_address_Min;
		private			AddressFormats	_subAddressFormat;
		private			int				_subAddress_Max;
		private			int				_subAddress_Min;
		private			bool			 _haveSubAddress;
		private			int				_dataType;
		private			int				_numberOfBits;
		private			int				_alignment; 
		private			int				_step;
		/// <summary>
		/// Stays true unless the XML has a SupportArray element saying otherwise.
		/// </summary>
		private			bool			_supportArray = true;
		/// <summary>
		/// Starts empty so SupportDataType never returns null, even before loading or when the XML
		/// lists no supported types.
		/// </summary>
		private			int[]			_supportDataType = new int[0];
		
		#endregion 成员变量

		#region 公有成员
		/// <summary>
		/// Default constructor
		/// </summary>
		public AbstractMemoryDevice()
		{
		}

		#endregion 公有成员
		
		#region 私有成员

		/// <summary>
		/// 得到Xml文件中编码格式
		/// </summary>
		/// <param name="str">Xml文件中编码格式的值</param>
		private AddressFormats GetFormatValue(string str)
		{
			// The match ignores case, so "hex", "Hex" and "HEX" all give Hexadecimal.
			switch(str.ToUpper())
			{
				case "DEC":   //10进制
					return AddressFormats.Decimal;
				case "OCT":	  //8进制
					return AddressFormats.Octal;
				case "HEX":   //16进制
					return AddressFormats.Hexadecimal;
			}
			// Any other text, such as "BIN" or an empty string, falls back to Decimal and does not
			// raise an error.
			return AddressFormats.Decimal;  //默认是10进制
		}

		/// <summary>
		/// 得到类型数据
		/// </summary>
		/// <param name="str">Xml文件中类型的值</param>
		private int GetDataTypeValue(string str)
		{
			// Upper-casing lets "word" and "Word" both map to DataTypeMode.WORD; the enum member
			// is returned as its int value.
			switch(str.ToUpper())
			{
				case "BIT":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.BIT ;
				case "CHAR":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.CHAR;
				case "BYTE":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.BYTE;
				case "INT":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.INT;
				case "WORD":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.WORD;
				case "LONG":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.LONG;
				case "DWORD":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.DWORD;
				case "FLOAT":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.FLOAT;
				case "STRING":
					return (int)Vallera.DalmeRio.Device.DataTypeMode.STRING;
				default:
					// Unrecognised type text gives 0, so a misspelt DataType or SupportDataType
					// entry is stored as 0 rather than rejected.
					return 0;
			}
			
		}
		#endregion 私有成员

		#region 接口实现

		#region 接口不由派生类实现

		/// <summary>
		/// 序列化时,需要把设备代号显示为文本
		/// </summary>
		public override string ToString()
		{
			// Null until LoadFromXml has read a SymbolCaption element.
			return _deviceSymbolCaption;
		}

		/// <summary>
		/// 设备ID
		/// </summary>
		public int DeviceID
		{
			get
			{
				return _deviceID;
			}
		}

		/// <summary>
		/// 设备类型
		/// </summary>
		public string DeviceSymbolCaption
		{
			get 
			{
				return _deviceSymbolCaption;
			}
		}
		/// <summary>
		/// 符号名(设备代号)
		/// </summary>
		public string  DeviceSymbol
		{
			get
			{
				return _deviceSymbol;
			}
		}
		/// <summary>
		/// 地址编码格式
		/// </summary>
		public AddressFormats AddressFormat
		{
			get
			{
				return _addressFormat;
			}
		}
		/// <summary>
		/// 地址最大值
		/// </summary>
		public int Address_Max
		{
			get
			{
				return _address_Max;
			}
		}
		/// <summary>
		/// 地址最小值
		/// </summary>
		public int Address_Min
		{
			get
			{
				return _address_Min;
			}

		}
		/// <summary>
		/// 子地址编码格式
		/// </summary>
		public AddressFormats SubAddressFormat
		{
			get
			{
				return _subAddressFormat;
			}
		}
		/// <summary>
		/// 是否有子地址
		/// </summary>
		public bool HaveSubAddress
		{
			get
			{
				return _haveSubAddress;
			}
		}
		/// <summary>
		/// 子地址最大值
		/// </summary>
		public int SubAddress_Max
		{
			get
			{
				return _subAddress_Max;
			}
		}
		/// <summary>
		/// 子地址最小值
		/// </summary>
		public int SubAddress_Min
		{
			get
			{
				return _subAddress_Min;
			}
		}
		/// <summary>
		/// 资料类型
		/// </summary>
		public int DataType
		{
			get 
			{
				return _dataType;
			}
		}
		
		/// <summary>
		/// 数据位数
		/// </summary>
		public int NumberOfBits
		{
			get
			{
				return _numberOfBits;
			}
		}

		/// <summary>
		/// 对齐方式
		/// </summary>
		public int Alignment
		{
			get
			{
				return _alignment;
			}
		}
		/// <summary>
		/// 移位计算
		/// </summary>
		public int Step
		{
			get
			{
				return _step;
			}
		}
		/// <summary>
		/// 支持的数据类型
		/// </summary>
		public int[] SupportDataType
		{
			get
			{
				// Returns the field's own array, so a caller that changes an element changes this
				// device's list too.
				return _supportDataType;
			}
		}
		/// <summary>
		/// 是否支持数组
		/// </summary>
		public bool SupportArray
		{
			get
			{
				return _supportArray;
			}
		}
		#endregion 接口不由派生类实现


		#region 接口由派生类实现

		/// <summary>
		/// 把地址转化为字符串
		/// </summary>
		/// <param name="address">PLC地址</param>
		/// <returns>地址相应的字符串</returns>
		public virtual string ConvertToString(PlcAddress address)
		{
			// Derived devices override this; the base body gives an empty string for any address.
			return "";
		}

		/// <summary>
		/// 由文本类地址得到PlcAddress 地址
		/// </summary>
		/// <param name="symbol">文本类型地址</param>
		/// <param name="type">资料类型</param>
		
		/// <param name="length">资料长度</param>
		/// <param name="output">输出PLC地址</param>
		/// <returns>true 操作成功</returns>
		public virtual bool ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output)
		{
			// The base body reports failure and leaves output as passed in; derived devices supply
			// the parsing.
			return false;
		}

		/// <summary>
		/// 从Xml文件中读取设备
		/// </summary>
		/// <param name="reader">Xml中设备定义部分</param>
		public virtual void LoadFromXml(XmlReader reader)
		{
			ArrayList al=new ArrayList();
			// Reading stops at the end tag of Information or at the end of the stream, whichever
			// comes first.
			while(reader.Read())
			{
				//结束读取
				if(reader.Name=="Information" && reader.NodeType==XmlNodeType.EndElement)
				{
					break;
				}
				// End tags are skipped so that a closing tag such as </ID> is not matched as a new
				// ID element.
				if(reader.NodeType!=XmlNodeType.EndElement)
				{
					// Element names not listed below are ignored, and a field whose element is
					// absent keeps its previous value.
					switch(reader.Name)
					{
						case "ID":
							// Convert.ToInt32 throws FormatException on non-numeric text, which
							// ends the load with the later fields unread.
							_deviceID=Convert.ToInt32(reader.ReadString());
							break;
						case "SymbolCaption":
							_deviceSymbolCaption=reader.ReadString();
							_deviceSymbolCaption=_deviceSymbolCaption.Trim();
							break;
						case "Symbol":
							_deviceSymbol=reader.ReadString();
							// The symbol is stored trimmed and upper-cased, so " d " is kept as
							// "D".
							_deviceSymbol=_deviceSymbol.Trim().ToUpper();
							break;
						case "AddressFormat":
							_addressFormat=GetFormatValue(reader.ReadString());
							break;
						case "AddressMin":
							_address_Min=Convert.ToInt32(reader.ReadString());
							break;
						case "AddressMax":
							_address_Max=Convert.ToInt32(reader.ReadString());
							break;
						case "HaveSubAddress":
							// Convert.ToBoolean accepts "true" or "false" in any case, with
							// surrounding spaces; any other text throws FormatException.
							_haveSubAddress=Convert.ToBoolean(reader.ReadString());
							break;
						case "SubAddressFormat":
							_subAddressFormat=GetFormatValue(reader.ReadString());
							break;
						case "SubAddressMin":
							_subAddress_Min=Convert.ToInt32(reader.ReadString());
							break;
						case "SubAddressMax":
							_subAddress_Max=Convert.ToInt32(reader.ReadString());
							break;
						case "DataType":
							_dataType=GetDataTypeValue(reader.ReadString());
							break;
						case "NumberOfBits":
							_numberOfBits=Convert.ToInt32(reader.ReadString());
							break;
						case "Alignment":
							_alignment=Convert.ToInt32(reader.ReadString());
							break;
						case "Step":
							_step=Convert.ToInt32(reader.ReadString());
							break;
						case "SupportDataType":
							// SupportDataType may occur many times; each occurrence is appended in
							// document order, and duplicates are kept.
							al.Add(GetDataTypeValue(reader.ReadString()));
							break;
						case "SupportArray":
							_supportArray=Convert.ToBoolean(reader.ReadString());
							break;
					}
				}
			}
			// The collected list replaces the whole array only after the loop, so a second load
			// does not add to the first load's types.
			_supportDataType=(int[])al.ToArray(typeof(int));
			
		}

		/// <summary>
		/// 得到PLC地址的下一个地址
		/// </summary>
		/// <param name="address">当前PLC地址</param>
		/// <returns>PLC的下一个地址</returns>
		public virtual PlcAddress  GetNextElement(PlcAddress address)
		{
			
			// The base body ignores the input and always returns a new PlcAddress(0,0,0,0,1);
			// derived devices override it.
			return new PlcAddress(0,0,0,0,1);
		}
		#endregion 接口由派生类实现

		#endregion 接口实现
		
	}
}
