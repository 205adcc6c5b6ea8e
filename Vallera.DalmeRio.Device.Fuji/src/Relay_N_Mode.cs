/*
 * Handles bit-addressed relay devices, where PlcAddress.Address is a bit number and word access is
 * written with a W prefix over a word number. ConvertToPlcAddress parses text into a bit address,
 * ConvertToString formats it back, and GetNextElement steps past an element. All three rely on
 * CheckMemoryDevice, which checks type, ranges, the last bit covered and 16-bit alignment for word
 * data.
 */
using System;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// 继电器寄存器类型
	/// </summary>
	public class  Relay_N_Mode:AbstractMemoryDevice
	{
		public Relay_N_Mode()
		{
        }

		#region 继电器寄存器类型 转换函数
		/// <summary>
		/// 将平台地址类型转换为字符串
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public override string ConvertToString(PlcAddress address)
		{
            if (!CheckMemoryDevice(address)) return "";

            string strTag;
			// Plain bit text is used only when both the device's own DataType and the address are
			// bits. Everything else shows the word number, so bit address 0x30 becomes W, the
			// symbol and 3.
			if (base.DataType == 1 && address.DataType == 1)	//是位地址，直接显示
			{
				strTag = base.DeviceSymbol + address.Address.ToString("X");
			}
			else										//是字地址，必须加W
			{
				int BitAddress = address.Address >> 4;
				strTag = "W" + base.DeviceSymbol + BitAddress.ToString("X");
			}
			return strTag;
        }

		/// <summary>
		/// 检测指定的地址能否成功转换为存储器地址
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		private bool  CheckMemoryDevice(PlcAddress address)
		{
			//首先检测寄存器是否相同
			if (address.DeviceID != base.DeviceID) return false;
			if (address.Length<= 0) return false;
			if (address.Length > 1 && !base.SupportArray) return false;
			// Bit data cannot be an array on this device.
			if (address.Length > 1 && address.DataType == 1) return false;

			//判断数据类型是否合法
			bool blExist = false;
			foreach(int s in base.SupportDataType)
			{
				if (s == address.DataType)
				{
					blExist = true;
					break;
				}
			}

			if (!blExist) return false;
		
			//判断地址是否合法
			if (address.Address < base.Address_Min ||
				address.Address > base.Address_Max) return false;

			//判断子地址是合法
			if (address.SubAddress < base.SubAddress_Min ||
				address.SubAddress > base.SubAddress_Max) return false;

			int tempBytes = 0;
			// tempBytes counts whole words past the first: a word array of 3 gives 2, a DWord
			// array of 2 gives 3, and a single bit gives 1 / 16 = 0. Any code not listed, bytes
			// included, is rejected.
			switch (address.DataType)			//计算字地址
			{
				case 1:			//位
					tempBytes = address.Length / 16;
					break;
				case 3:			//字
				case 0x83:		//带高位标志的字
					tempBytes = address.Length * 16 / 16;
					tempBytes --;
					break;
				case 4:			//双字
				case 0x84:		//带高位标志的双字
				case 0x85:		//浮点数
					tempBytes = address.Length * 32 / 16;
					tempBytes--;
					break;
				default:
					return false;
			}
			// Compares the bit address of the last word with Address_Max, since Address holds a
			// bit number for word types.
			if (address.Address + tempBytes * 16 > base.Address_Max) return false; //长度太多，起始地址 + 长度 > Max
			// Word-type data must start on a word boundary, so bit 0x20 is allowed and 0x21 is
			// not.
			if ((address.DataType & 0x0f) > 1 && address.Address % 16 != 0) return false;	//字类数据起始地址必须是16的倍数
			return true;
		}

		/// <summary>
		/// 将字符串转换为平台存储器地址
		/// </summary>
		/// <param name="symbol"></param>
		/// <returns></returns>
		public override bool  ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			string tagname = symbol.Trim().ToUpper();
			bool isWord = false;
			PlcAddress plcAddress = new PlcAddress(base.DeviceID, 0, 0, 0, length);
					
			if (length<= 0) return false;				//长度不能小于0
			if (length > 1 && !base.SupportArray) return false;

			// A W prefix marks word text and is stripped only when the requested type is not a
			// bit; with type 1 the W stays, and the symbol match decides.
			if (tagname.StartsWith("W") && type != 1)	//是字地址，但要求的数据类型不是位类型的	
			{
				tagname = tagname.Substring(1);
				isWord = true;
			}
			//进行寄存器类型分析
			if (!tagname.StartsWith(base.DeviceSymbol)) return false;			//不能匹配继电器寄存器
			tagname = tagname.Substring(base.DeviceSymbol.Length);			//取出寄存器后的地址
			// A symbol with nothing after it is rejected.
			if (tagname.Length == 0) return false;
			
			int address = 0;
			if (isWord)
			{
				if (NumericConvert.IsNumeric(tagname, NumericConvert.NumericType.Hexadecimal))
				{
					// Word numbers are turned into bit addresses: W, the symbol and 3 give 3 << 4
					// = 48.
					address = Convert.ToInt32(tagname, 16) << 4;
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (NumericConvert.IsNumeric(tagname, NumericConvert.NumericType.Hexadecimal))
				{
					address = Convert.ToInt32(tagname, 16);
				}
				else
				{
					return false;
				}
			}
			plcAddress.Address = address;
			plcAddress.DataType = type;
			plcAddress.SubAddress = 0;

			// Output is filled only after the check passes; on any false return it is left
			// untouched.
			if (!CheckMemoryDevice(plcAddress) ) return false;
		
			output.Address = plcAddress.Address;
			output.DataType = plcAddress.DataType;
			output.DeviceID = plcAddress.DeviceID;
			output.SubAddress = plcAddress.SubAddress;
			output.Length = plcAddress.Length;

			return true;
		}

		/// <summary>
		/// 获取地址的下一个计算机地址，如果不支持地址顺序，就返回自己本身
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public override PlcAddress GetNextElement(PlcAddress address)
		{
            if (!CheckMemoryDevice(address)) return PlcAddress.Empty ;
			
			int offset=0;
			PlcAddress plcAddress = address;
			// Offsets are in bits because Address is a bit number: a word array of 2 at 0x20 moves
			// to 0x40, and a single bit moves by 1.
			switch (address.DataType)
			{
				case 1:			//位
					offset = address.Length;
					break;
				case 3:			//字
				case 0x83:		//带高位标志的字
					offset = address.Length * 16;
					break;
				case 4:			//双字
				case 0x84:		//带高位标志的双字
				case 0x85:		//浮点数
					offset = address.Length*32;
					break;
				default:
					break;
			}

			plcAddress.Address = plcAddress.Address + offset;
			// If the next element would fall outside the device, the input address is returned
			// unchanged.
			if (!CheckMemoryDevice(plcAddress))
			{
				return address;
			}

			return plcAddress;
		}
		#endregion
	}
}
