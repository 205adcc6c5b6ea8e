/*
 * Handles addresses of a relay-style memory device, written as the device symbol, a dot and a
 * decimal word address, plus a dot and a bit number for bit data. Addresses are counted in 16-bit
 * words. ConvertToString, ConvertToPlcAddress and GetNextElement all validate through
 * CheckMemoryDevice, which bounds each span in words. GetNextElement also carries bits over into
 * the next word.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// Relay_MemoryDevice 的摘要描述。
	/// </summary>
	public class Relay_MemoryDevice : AbstractMemoryDevice
	{
		// 類別建構式
		public Relay_MemoryDevice()
		{
		}

		// 根據Address來取得字串上的表示法
		public override string ConvertToString(PlcAddress address)
		{
			if (!CheckMemoryDevice(address)) {return"";}
			// Word 12, bit 3 is written as the symbol followed by .12.3.
			string ans=base.DeviceSymbol+".";
			ans+=address.Address.ToString();
			if (address.DataType == PlcData.BIT)
				ans+="."+address.SubAddress.ToString();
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
			// 是否支援該資料型態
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

			// 是否在記憶體的範圍內
			if (address.SubAddress < base.SubAddress_Min) {return false;}
			if (address.SubAddress > base.SubAddress_Max) {return false;}

			// 看看是否有超過記憶體的範圍
			int boundary=0;
			// boundary counts the extra 16-bit words past Address: INT16 with Length 3 needs 2,
			// and INT32 with Length 2 needs 64/16-1 = 3. A bit needs none, since bit arrays are
			// rejected above, and types without a case are rejected. After this, a nonzero
			// SubAddress is allowed only when the low four bits of the data type are 0 or 1.
			switch (address.DataType)
			{
				case PlcData.BIT:		// Bit的邊界
					boundary=address.Length / 16;
					break;
				case PlcData.INT16:		// Int16的邊界
				case PlcData.INT16 | PlcData.READ_ONLY:
					boundary=(address.Length*16) / 16;
					boundary--;
					break;
				case PlcData.INT32:		// Int32的邊界
				case PlcData.INT32 | PlcData.READ_ONLY:
				case PlcData.REAL | PlcData.READ_ONLY:
					boundary = (address.Length*32) / 16;
					boundary--;
					break;
				default:
					return false;
			}
			if ((address.Address + boundary) > base.Address_Max) {return false;}
			// 檢查位址是否在記憶體裡
			if ((address.DataType & 0xf) > 1 && address.SubAddress != 0)
				return false;

			// 檢查到這裡就表示沒問題了
			return true;

		}

		// 將位址字串解析至PlcAddress
		public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			string Symbol=symbol.Trim().ToUpper();
			PlcAddress addr=new PlcAddress(base.DeviceID,0,0,0,length);
			if (!Symbol.StartsWith(base.DeviceSymbol)) { return false;}
			if (length < 1) {return false;}
			if (length > 1 && !this.SupportArray) {return false;}
			
			// 先重0的地方切開來
			Symbol=Symbol.Substring(base.DeviceSymbol.Length);
			// The remaining text starts with a dot, so the first part is empty: .12.3 splits into
			// "", 12 and 3, which is three parts for bits and two otherwise.
			string [] splits=Symbol.Split('.');
			if (type==PlcData.BIT && splits.Length!=3) 
				return false;
			if (type!=PlcData.BIT && splits.Length!=2) 
				return false;
			if (splits[0]!="") {return false;}		// 這個符號一定為空白

			int Addr=0,Subaddr=0;
			// Address
			if (NumericConvert.IsNumeric(splits[1],NumericConvert.NumericType.Decimal))
				Addr=Convert.ToInt32(splits[1],10);
			else
				return false;
			// SubAddress
			if (type==PlcData.BIT)
			{
				if (NumericConvert.IsNumeric(splits[2],NumericConvert.NumericType.Decimal))
					Subaddr=Convert.ToInt32(splits[2],10);
				else
					return false;
			}

			// Both numbers are read as decimal. output is written only after CheckMemoryDevice
			// accepts the result, so a failed parse leaves it unchanged.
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
			// Invalid input yields PlcAddress.Empty, and a next element outside the device returns
			// the input unchanged.
			if (!CheckMemoryDevice(address)) { return PlcAddress.Empty;}
			int offset=0;
			PlcAddress ans=address;
			// offset is the span length in bits; STRING and types without a case leave it at 0.
			switch (address.DataType)
			{
				case PlcData.BIT:		// Bit的邊界
					offset=address.Length ;
					break;
				case PlcData.INT16:		// Int16的邊界
				case PlcData.INT16 | PlcData.READ_ONLY:
					offset=address.Length*16;
					break;
				case PlcData.INT32:		// Int32的邊界
				case PlcData.INT32 | PlcData.READ_ONLY:
				case PlcData.REAL | PlcData.READ_ONLY:
					offset = address.Length*32;
					break;
				case PlcData.STRING:	// 字串不會到這裡
					break;
			}
			// 將Address轉換成位址序列
			if (address.DataType==PlcData.BIT)
			{
				// The current bit is added and the total is carried into words: word 12, bit 15
				// with Length 1 gives 16 bits, so the next element is word 13, bit 0.
				offset+=address.SubAddress;
				ans.Address+=(offset/16);
				ans.SubAddress=(offset%16);
			}
			else
			{
				// Word types advance by whole words and restart at bit 0: INT32 with Length 2 is
				// 64 bits, four words on.
				ans.Address+=(offset/16);
				ans.SubAddress=0;
			}

			// 檢驗位址是否正確
			if (!CheckMemoryDevice(ans)) { return address;}
			return ans;
		}

	}
}
