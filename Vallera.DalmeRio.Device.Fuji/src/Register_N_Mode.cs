/*
 * Validates, formats and parses addresses of an N-mode register device whose limits come from the
 * AbstractMemoryDevice base: symbol, address range, supported data types, array support and bits
 * per register. ConvertToPlcAddress parses text into a PlcAddress, and ConvertToString formats one
 * back. Both, like GetNextElement, accept an address only after CheckMemoryDevice confirms it lies
 * wholly inside the device.
 */
using System;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// N-Mode模式内部寄存器
	/// </summary>
	public class Register_N_Mode :AbstractMemoryDevice
	{
		public Register_N_Mode()
		{
		}

        #region 内部寄存器类型 转换函数
		/// <summary>
		/// 将平台地址类型转换为字符串
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		public override string ConvertToString(PlcAddress address)
		{
            if (!CheckMemoryDevice(address)) return "";

			string strTag;
			strTag = base.DeviceSymbol;
			// The address is written in hexadecimal after the device symbol: with symbol D,
			// address 26 becomes D1A.
			strTag += address.Address.ToString("X");
			return strTag;
		}

		/// <summary>
		/// 检测指定的地址能否成功转换为存储器地址
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			//首先检测寄存器是否相同
			if (address.DeviceID != base.DeviceID) return false;
			// Zero or negative lengths are rejected, and arrays are accepted only when the device
			// allows them.
			if (address.Length <=0 ) return false;
			if (address.Length > 1 && !base.SupportArray)  return false;
			
			//判断数据类型是否合法
			bool blExist = false;
			// The full DataType code must appear in SupportDataType, so a flagged code such as
			// 0x83 needs its own entry.
			foreach(int s in base.SupportDataType)	//判断此寄存器是否支持此数据类型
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

			int tempBytes = 0;	//计算字地址
			switch (address.DataType & 0x0f)
			{
				case 1:			//位
					tempBytes = address.Length;
					break;
				case 2:			//字节
					tempBytes = address.Length * 8;
					break;
				case 3:			//字
					tempBytes = address.Length * 16;
					break;
				case 4:			//双字
				case 5:			//浮点数
					tempBytes = address.Length * 32;
					break;
			}

			// The bit size becomes the number of registers past the start. A DWord array of 2 is
			// 64 bits, and with 16-bit registers (64 - 1) / 16 = 3, so Address + 3 must not exceed
			// Address_Max.
			tempBytes = (tempBytes - 1) / base.NumberOfBits;
			if (address.Address + tempBytes > base.Address_Max) return false; //长度太多，起始地址 + 长度 > Max

			return true;
		}

		/// <summary>
		/// 将字符串转换为平台存储器地址
		/// </summary>
		/// <param name="symbol"></param>
		/// <returns></returns>
		public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			// The text is trimmed and upper-cased; the device symbol must then lead it and the
			// rest must be hexadecimal, so " d1a " with symbol D gives address 0x1A.
			string tagname = symbol.Trim().ToUpper();	//将前后的空格全部去掉
			int address = 0;
			PlcAddress plcAddress = new PlcAddress(base.DeviceID, 0, 0, 0, length);
					
			//进行内部寄存器类型分析
			if (!tagname.StartsWith(base.DeviceSymbol)) return false;			//不能匹配内部寄存器
			if (length <=0 ) return false;
			if (length > 1 && !base.SupportArray)  return false;

			tagname = tagname.Substring(base.DeviceSymbol.Length);			//取出寄存器后的地址
			
			if (NumericConvert.IsNumeric(tagname, NumericConvert.NumericType.Hexadecimal))
			{
				address = Convert.ToInt32(tagname,16);
			}
			else
			{
				return false;
			}
			
			plcAddress.Address = address;
			plcAddress.DataType = type;
			plcAddress.SubAddress = 0;

			// The parsed address goes through the same range and type check. Output is filled
			// field by field only on success and is left untouched on any false return.
			if (!CheckMemoryDevice(plcAddress) )
			{
				return false;
			}
			else
			{
				output.Address = plcAddress.Address;
				output.DataType = plcAddress.DataType;
				output.DeviceID = plcAddress.DeviceID;
				output.SubAddress = plcAddress.SubAddress;
				output.Length = plcAddress.Length;

				return true;
			}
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
			// The offset is counted in bits and then turned into 16-bit registers, so a word array
			// of 3 moves 3 and a DWord array of 2 moves 4. Codes not listed leave the offset at 0
			// and return the same address.
			switch (address.DataType)
			{
				case 3:			//字
				case 0x83:		//带高位标志的字
					offset = address.Length*16;
					break;
				case 4:			//双字
				case 0x84:		//带高位标志的双字
				case 0x85:		//浮点数
					offset = address.Length*32;
					break;
			}
			offset = offset / 16;
			plcAddress.Address = plcAddress.Address + offset;
			// If the next element would run past the device, the input address is returned
			// instead.
			if (!CheckMemoryDevice(plcAddress))
			{
				return address;
			}

			return plcAddress;
		}
		#endregion
	}
}
