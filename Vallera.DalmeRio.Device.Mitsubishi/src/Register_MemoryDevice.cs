/*
 * Memory device whose addresses are written as a symbol plus a number in the device's radix, with
 * a '.' and bit number for bit access. ConvertToPlcAddress parses such text, ConvertToString
 * formats it back and GetNextElement steps past an array. All three rely on CheckMemoryDevice for
 * device ID, length, array support, data type and that the whole array fits between Address_Min
 * and Address_Max.
 */
using System;

namespace Vallera.DalmeRio.Device.Mitsubishi
{
	/// <summary>
	/// Register_MemoryDevice 的摘要描述。
	/// </summary>
	public class Register_MemoryDevice : AbstractMemoryDevice
	{
		#region 建構式
		public Register_MemoryDevice() {

		}
		#endregion

		#region 覆蓋函式
		public override string ConvertToString(PlcAddress address)
		{
			// 檢查address是否正確 
			if(!CheckMemoryDevice(address))
				return "" ;

			string content = DeviceSymbol ; // 由於型態式繼承而來，因此會根據所繼承的型態而指向相對應的DeviceSymbol值
			AddressFormats aFormat = this.AddressFormat ;
			switch(aFormat) 
			{
				case AddressFormats.Decimal:   // 10進位
					content += address.Address.ToString();
					break;
				case AddressFormats.Octal:   // 8進位
					content += NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
					break;
				case AddressFormats.Hexadecimal:   // 16進位
					content += address.Address.ToString("X");
					break;
				default:
					return "" ;
			}

			// 檢查所指定的SubAddress 是否正確
			if(address.DataType == (int)DataTypes.Bit)
			{
				// Bit access appends the bit number in SubAddressFormat; Address 255 and bit 10
				// with hexadecimal formats give the symbol followed by FF.A.
				content += "." ; 
				switch(this.SubAddressFormat) 
				{
					case AddressFormats.Decimal:   // 10進位
						content += address.SubAddress.ToString();
						break;
					case AddressFormats.Octal:   // 8進位
						content += NumericConvert.ToOctal(Convert.ToUInt32(address.SubAddress));
						break;
					case AddressFormats.Hexadecimal:   // 16進位
                        content += address.SubAddress.ToString("X");
						break;
					default:
						return "" ;
				}
			}
			return content ;
		}
		#endregion

		#region Invisible Function
		/* 檢查傳入變數是否是此記憶元件所支援的格式 : true 鄯合規格 */
		private bool CheckMemoryDevice(PlcAddress address) 
		{
			// 檢查 address.DeviceID 是否為此記憶元件
			if(address.DeviceID != this.DeviceID)
				return false ;
			// 檢查 address.Length 長度需為大於 0
			if(address.Length <= 0)
				return false ;
			// 檢查是否支援陣列格式 : address.Length > 1
			if(address.Length > 1 && !this.SupportArray)
				return false ;
			
			// 檢查 address.DataType 是否有在所支援的型態陣列中
			bool isOk = false ;
			foreach(int i in this.SupportDataType)
			{
				if(address.DataType == i)
				{
					isOk = true ;
					break;
				}
			}
			if(!isOk)
				return false ;
			
			// 檢查重設 address.Address 的值是否在 [Address_Min , Address_Max] 區間之內 
			if(address.Address < this.Address_Min)
				return false ;
			if(address.Address > this.Address_Max)
				return false ;
			// 檢查使用索引子 address.SubAddress 時，其的範圍是否超過[0 , NumberOfBits-1] : 如果address.DataType = Bit代表使用索引子
			int adr = 0 ;
			// Turns the array length into bits from the low four bits of the data type, then into
			// extra addresses spanned after the first: 4 words on a 16-bit device are 64 bits,
			// (64-1)/16 = 3, so Address+3 must not pass Address_Max. A single element adds
			// nothing.
			switch(address.DataType & 0xF)
			{
				case (int)DataTypes.Bit :
					adr = address.Length;
					break;
				case (int)DataTypes.Byte:
					adr = address.Length * 8 ;
					break;
				case (int)DataTypes.Word :
					adr = address.Length*16 ;
					break;
				case (int)DataTypes.DWord : case (int)DataTypes.Float :
					adr = address.Length*32 ; 
					break;
			}
			adr = (adr-1)/NumberOfBits;
			if((address.Address+adr) > this.Address_Max)
				return false ;				

			return true ;
		}

		#endregion

		#region 輸入類型

		// 來源類型
		public override bool ConvertToPlcAddress(string symbol, int type,int length, ref PlcAddress output) 
		{
			// 檢查來源的格式是否正確
			string content = symbol.Trim().ToUpper() ;
			int address = 0 ; 
			int subAddress = 0 ; 
			// Length comes from the caller; address, data type and bit are filled in after
			// parsing.
			PlcAddress addr = new PlcAddress(this.DeviceID,0,0,0,length); 

			//檢查來源變數符號 
			if (!content.StartsWith(this.DeviceSymbol))
			{
				return false ;
			}
			// 檢查是否支援陣列格式 : address.Length > 1
			if(addr.Length <= 0)
				return false ;
			if(addr.Length > 1 && !this.SupportArray)
				return false ;

			// 開始解析來源變數內容 
			content = content.Substring(this.DeviceSymbol.Length);
			if (type == (int)DataTypes.Bit) // 若類型為 Bit 類型 , 則代表其是要使用索引字 
			{
				int pos = content.IndexOf(".") ;
				// The '.' must have text on both sides; the part after it is the bit number and
				// the part before it the address. With octal addresses and hexadecimal bits, 17.A
				// after the symbol gives address 15 and bit 10.
				if(pos<=0 || pos>=content.Length-1)
					return false ;

				string subAddr = content.Substring((pos+1),content.Length-pos-1);
				// 找出此記憶元件的索引字格式 
				switch(this.SubAddressFormat) 
				{
					case AddressFormats.Decimal:   // 10進位
						if(NumericConvert.IsNumeric(subAddr,NumericConvert.NumericType.Decimal)) // 判斷是否為數字
						{
							subAddress = Convert.ToInt32(subAddr);
						}
						else
							return false ;
						break;
					case AddressFormats.Octal:   // 8進位
						if(NumericConvert.IsNumeric(subAddr,NumericConvert.NumericType.Octal)) // 判斷是否為數字
							subAddress = Convert.ToInt32(subAddr,8);
						else 
							return false ;
						break;
					case AddressFormats.Hexadecimal:   // 16進位
						if(NumericConvert.IsNumeric(subAddr,NumericConvert.NumericType.Hexadecimal)) // 判斷是否為數字
							subAddress = Convert.ToInt32(subAddr,16);
						else 
							return false ;
						break;
					default:
						return false ;
				}
				// 取得 address 變數
				content = content.Substring(0,pos);
			} 

			// 找出此記憶元件的變數格式 
			switch(this.AddressFormat) 
			{
				case AddressFormats.Decimal:   // 10進位
					if(NumericConvert.IsNumeric(content,NumericConvert.NumericType.Decimal)) // 判斷是否為數字
					{
						address = Convert.ToInt32(content);
					}
					else
						return false ;
					break;
				case AddressFormats.Octal:   // 8進位
					if(NumericConvert.IsNumeric(content,NumericConvert.NumericType.Octal)) // 判斷是否為數字
						address = Convert.ToInt32(content,8);
					else 
						return false ;
					break;
				case AddressFormats.Hexadecimal:   // 16進位
					if(NumericConvert.IsNumeric(content,NumericConvert.NumericType.Hexadecimal)) // 判斷是否為數字
						address = Convert.ToInt32(content,16);
					else 
						return false ;
					break;
				default:
					return false ;
			}

			// 檢查variable 變數位址是否有在有效區間中 : 檢查Addr的格式是否正確 
			addr.Address = address ;
			addr.DataType = type ; 
			addr.SubAddress = subAddress ; 
			// output is written only after every check passes; on any false return it keeps its
			// old values.
			if(!CheckMemoryDevice(addr))
				return false ;
			// 檢查完畢後將內容輸出
			output.Address = addr.Address ; 
			output.DataType = addr.DataType ; 
			output.DeviceID = addr.DeviceID ; 
			output.SubAddress = addr.SubAddress ;
			output.Length = addr.Length ;
			// 回傳成功
			return true ;
		}

		public override PlcAddress GetNextElement(PlcAddress address)
		{
			if(!CheckMemoryDevice(address))
				return PlcAddress.Empty; 
			int number = 0;
			PlcAddress nAddr = address;
			// Only the listed data type codes move the address; any other code leaves number at 0
			// and returns the same address.
			switch (address.DataType)
			{
				case 3 : case 131 : 
					number = address.Length*16 ;
					break ;
				case 4 : case 132:	case 133 :
					number = address.Length*32 ;
					break;
			}
			// Bits covered by the array divided by bits per address give the step: code 3 with
			// Length 2 on a 16-bit device moves 32/16 = 2 addresses.
			number /= this.NumberOfBits ;
			nAddr.Address += number ;
			// If the next element falls outside the device, the original address is returned
			// rather than Empty.
			if(!CheckMemoryDevice(nAddr)) // 返回
				return address;
			return nAddr;
		}
		#endregion
	}
}
