/*
 * Handles addresses of a register-style memory device, written as the device symbol, the address
 * in the device's number format and, for bit data, a two-digit bit number. ConvertToString and
 * ConvertToPlcAddress translate between text and PlcAddress, and GetNextElement steps past a span.
 * All three validate through the private CheckMemoryDevice, which checks the device, the length,
 * the data type and the whole span against Address_Max.
 */
using System;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// Register_MemoryDevice 的摘要描述。
	/// </summary>
	public class Register_MemoryDevice : AbstractMemoryDevice
	{
		// 類別建構式
		public Register_MemoryDevice()
		{
		}

		// 根據Address來取得字串上的表示法
		public override string ConvertToString(PlcAddress address)
		{
			if (!CheckMemoryDevice(address)) {return"";}
			string ans=base.DeviceSymbol;
			switch (base.AddressFormat)
			{
				case AddressFormats.Decimal:
					ans+=address.Address.ToString();
					break;
				case AddressFormats.Octal:
					ans+=NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
					break;
				case AddressFormats.Hexadecimal:
					ans+=address.Address.ToString("X");
					break;
				default:
					return "";
			}
			// Bit data appends the bit with at least two digits: decimal address 100 with bit 5
			// gives the symbol followed by 10005.
			if (address.DataType==PlcData.BIT)
				ans+=address.SubAddress.ToString("0#");

			return ans;
		}
		// 檢查Address是否有效
		private bool CheckMemoryDevice(PlcAddress address)
		{
			// 因為DeviceID不同,所以傳回false.
			if (address.DeviceID!=this.DeviceID) {return false;}

			// 長度小於0
			if (address.Length < 1) {return false;}

			// 支援陣列邊數與長度是否大爲1
			if (address.Length>1 && !this.SupportArray) {return false;}

			if (address.Length>1 && address.DataType==PlcData.BIT) 
				return false;

			// 是否支援該資料型態
			bool typeSupported=false;
			foreach (int dt in this.SupportDataType)
			{
				if (address.DataType == dt) {typeSupported=true;break;}
			}
			if (!typeSupported) {return false;}

			// 是否在記憶體的範圍內
			if (address.Address < base.Address_Min) {return false;}
			if (address.Address > base.Address_Max) {return false;}

			// 看看是否有超過記憶體的範圍
			int boundary=0;
			// The low four bits of the data type pick the element width, so types that differ only
			// above those bits share a case.
			switch (address.DataType & 0x0F)
			{
				case PlcData.BIT:		// Bit的邊界
					boundary=address.Length;
					break;
				case PlcData.INT8:		// Int8的邊界
					boundary = address.Length*8;
					break;
				case PlcData.INT16:		// Int16的邊界
					boundary = address.Length*16;
					break;
				case PlcData.INT32:		// Int32的邊界
				case PlcData.REAL:
					boundary = address.Length * 32;
					break;
			}
			// This gives the extra addresses the span needs past the first: INT32 with Length 2 is
			// 64 bits, and with 16-bit registers (64-1)/16 = 3, so Address+3 must not exceed
			// Address_Max.
			boundary = (boundary-1) / base.NumberOfBits;
			if ((address.Address + boundary) > base.Address_Max) {return false;}

			return true;

		}

		// 將位址字串解析至PlcAddress
		public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			string Symbol=symbol.Trim().ToUpper();
			int Addr=0,Subaddr=0;
			PlcAddress addr=new PlcAddress(base.DeviceID,0,0,0,length);
			if (!Symbol.StartsWith(base.DeviceSymbol)) { return false;}
			if (length<1) {return false;}
			if (length>1 && !this.SupportArray) {return false;}

			Symbol=Symbol.Substring(base.DeviceSymbol.Length);
			if (type==PlcData.BIT)	// 如果有位元的話要注意Subaddress啊!!
			{
				// At least one address digit must come before the two bit digits: 10005 splits
				// into address 100 and bit 5.
				if (Symbol.Length<3) {return false;}
				string bitDigits=Symbol.Substring(Symbol.Length-2,2);
				if (NumericConvert.IsNumeric(bitDigits,NumericConvert.NumericType.Decimal))	// 看是不是符號啊
					Subaddr=Convert.ToInt32(bitDigits);
				else
					return false;
				Symbol=Symbol.Substring(0,Symbol.Length-2);
			}
			if (NumericConvert.IsNumeric(Symbol,NumericConvert.NumericType.Decimal))	// 看是不是符號啊
				Addr=Convert.ToInt32(Symbol);
			else
				return false;

			// Nothing reaches output before CheckMemoryDevice passes, so a failed parse leaves it
			// unchanged.
			addr.Address=Addr;
			addr.DataType=type;
			addr.SubAddress=Subaddr;

			// 檢查位址格式
			if (!CheckMemoryDevice(addr)) {	return false;}

			// 設定回傳值
			output.Address=addr.Address;
			output.DataType=addr.DataType;
			output.DeviceID=addr.DeviceID;
			output.SubAddress=addr.SubAddress;
			output.Length=addr.Length;

			return true;
		}

		// 產生下一個元件的PlcAddress(以這一個的結尾當一下個的開始)
		public override PlcAddress GetNextElement(PlcAddress address)
		{
			// Invalid input yields PlcAddress.Empty, while a next element that falls outside the
			// device returns the input unchanged.
			if (!CheckMemoryDevice(address)) { return PlcAddress.Empty;}
			int offset=0;
			PlcAddress ans=address;
			switch (address.DataType)
			{
				case PlcData.INT16:		// Int16的邊界
				case PlcData.INT16 | PlcData.READ_ONLY:
					offset=address.Length*16;
					break;
				case PlcData.INT32:		// Int32的邊界
				case PlcData.INT32 | PlcData.READ_ONLY:
				case PlcData.REAL | PlcData.READ_ONLY:
					offset = address.Length*32;
					break;
			}
			// 因為一個Address就佔的(NumberOfBits)這麼大
			offset/=base.NumberOfBits;
			// The bit offset divided by NumberOfBits is the step: INT16 with Length 3 is 48 bits,
			// three addresses with 16-bit registers. Types without a case keep offset 0 and stay
			// at the same address.
			ans.Address+=offset;
			// 檢驗位址是否正確
			if (!CheckMemoryDevice(ans)) { return address;}
			return ans;
		}
	}
}
