/*
 * Converts between PlcAddress values and text symbols for one register device, using the device
 * settings inherited from AbstractMemoryDevice: symbol, number bases, range, and array and
 * data-type support. ConvertToPlcAddress parses a symbol and ConvertToString formats one back.
 * Both pass the value through CheckMemoryDevice, which also makes sure the whole requested span
 * ends at or below Address_Max. GetNextElement steps an address past its span and keeps the input
 * when the step would leave the range.
 */
using System;
using Vallera.DalmeRio ;

namespace Vallera.DalmeRio.Device.Vigor
{
	/// <summary>
	/// 暫存器IO 元件描述
	/// </summary>
    public class Register_MemoryDevice:AbstractMemoryDevice
    {
        public Register_MemoryDevice()
        {
        }
		/// <summary>
		/// 將 PlcAddress 結構，轉換成元件代號。
		/// </summary>
		/// <param name="address">要轉換的組合語彙</param>
		/// <returns>轉換成功，回傳元件代號；反之，回傳空字串。</returns>
        public override string ConvertToString(PlcAddress address)
        {
            // An address that fails validation formats as an empty string, which callers use as
            // the failure signal.
            if(!CheckMemoryDevice(address))
            {
                return "";
            }
            string output=base.DeviceSymbol;

            // Example, if DeviceSymbol were "D": in decimal format Address 100 gives "D100", and
            // in hexadecimal format Address 255 gives "DFF".
            switch(base.AddressFormat)
            {
                case AddressFormats.Decimal:
                    output+=address.Address.ToString();
                    break;
                case AddressFormats.Octal:
                    output+=Vallera.DalmeRio.NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
                    break;
                case AddressFormats.Hexadecimal:
                    output+=address.Address.ToString("X");
                    break;
                default:
                    return "";
            }

            // Only bit requests get a dot and a sub-address, e.g. "D100.3" for SubAddress 3.
            if(address.DataType==(int)DataTypes.Bit)
            {
                output+=".";
                switch(base.SubAddressFormat)
                {
                    case AddressFormats.Decimal:
                        output+=address.SubAddress.ToString();
                        break;
                    case AddressFormats.Octal:
                        output+=Vallera.DalmeRio.NumericConvert.ToOctal(Convert.ToUInt32(address.SubAddress));
                        break;
                    case AddressFormats.Hexadecimal:
                        output+=address.SubAddress.ToString("X");
                        break;
                    default:
                        return "";
                
                }
            }
            return output;
        }

		/// <summary>
		/// 檢查元件類型是否正確。
		/// </summary>
		/// <param name="address">要轉換的組合語彙</param>
		/// <returns>正確，回傳：true；不正確，回傳：false。</returns>
        private bool CheckMemoryDevice(PlcAddress address)
        {				
            // Checks run in this order: matching DeviceID, positive Length, arrays only when
            // SupportArray is set, no bit arrays, DataType listed in SupportDataType, start within
            // Address_Min..Address_Max, and finally the last element within range.
            if(address.DeviceID!=base.DeviceID)
            {
                return false;
            }
			
            if(address.Length<=0)
            {
                return false;
            }

            if(address.Length>1&&base.SupportArray==false)
            {
                return false;
            }

            if(address.Length>1&&address.DataType==(int)DataTypes.Bit)
            {
                return false;
            }

            bool Supported=false;
            foreach(int SupportDataType in base.SupportDataType)
            {
                if(address.DataType==SupportDataType)
                {
                    Supported=true;
                    break;
                }
            }

            if(!Supported)
            {
                return false;
            }

            if(address.Address<base.Address_Min)
            {
                return false;
            }

            if(address.Address>base.Address_Max)
            {
                return false;
            }

			// Computes the span of the request in bits, then the number of extra device elements
			// beyond the first as (count-1)/NumberOfBits. Example: a DWord of Length 2 is 64 bits;
			// with NumberOfBits 16 that is 3 more elements, so Address+3 must not exceed
			// Address_Max. A type outside these cases leaves count 0, and (0-1)/NumberOfBits
			// truncates to 0 when NumberOfBits is above 1.
			int count=0;
			switch(address.DataType&0xF)
			{
				case (int)DataTypes.Bit:
					count=address.Length;
					break;
				case (int)DataTypes.Byte:
					count=address.Length*8;
					break;
				case (int)DataTypes.Word:
					count=address.Length*16;
					break;
				case (int)DataTypes.DWord:
				case (int)DataTypes.Float:
					count=address.Length*32;
					break;
			}
			count=(count-1)/base.NumberOfBits;
			
            if(address.Address+count>base.Address_Max)
            {
                return false;
            }
            	
            return true;
        }

		/// <summary>
		/// 將元件代號轉換為 PlcAddress。
		/// </summary>
		/// <param name="symbol">元件代號</param>
		/// <param name="output">PlcAddress</param>
		/// <returns>如果轉換成功，則回傳 true，反之，轉傳 false。</returns>
        public override bool ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output)
        {   
            // The symbol is matched after trimming and upper-casing, so input case does not matter
            // as long as DeviceSymbol is upper case.
            string Symbol=symbol.Trim().ToUpper();
            int Address=0;
            int SubAddress=0;
            // Data starts with this device's ID and the requested length. Address, type and
            // sub-address are filled in after parsing.
            PlcAddress Data=new PlcAddress(base.DeviceID,0,0,0,length);
			            
            if(!Symbol.StartsWith(base.DeviceSymbol))
            {
                return false;
            }
            
            if(Data.Length<=0)
            {
                return false;
            }

            
            if(Data.Length>1&&base.SupportArray==false)
            {
                return false;
            }

            Symbol=Symbol.Substring(base.DeviceSymbol.Length);


            // A bit request must read "address.sub", with the dot neither first nor last. The
            // sub-address is parsed in SubAddressFormat and cut off before the address is parsed.
            // Example with decimal formats: "D100.3" leaves "100.3", giving SubAddress 3 and
            // Address 100.
            if(type==(int)DataTypes.Bit)
            {
                int FindIndex=Symbol.IndexOf(".");

                if(FindIndex<=0||FindIndex>=(Symbol.Length-1))
                {
                    return false;
                }
                string NumberString=Symbol.Substring(FindIndex+1,Symbol.Length-FindIndex-1);
                switch(base.SubAddressFormat)
                {
                    case AddressFormats.Decimal:
                        if(Vallera.DalmeRio.NumericConvert.IsNumeric(NumberString,NumericConvert.NumericType.Decimal))
                        {
                            SubAddress=Convert.ToInt32(NumberString);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case AddressFormats.Octal:
                        if(Vallera.DalmeRio.NumericConvert.IsNumeric(NumberString,NumericConvert.NumericType.Octal))
                        {
                            SubAddress=Convert.ToInt32(NumberString,8);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case AddressFormats.Hexadecimal:
                        if(Vallera.DalmeRio.NumericConvert.IsNumeric(NumberString,NumericConvert.NumericType.Hexadecimal))
                        {
                            SubAddress=Convert.ToInt32(NumberString,16);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    default:
                        return false;
                }
                Symbol=Symbol.Substring(0,FindIndex);
            }

            // The address part is parsed in AddressFormat; octal and hexadecimal text go through
            // Convert.ToInt32 with base 8 or 16.
            switch(base.AddressFormat)
            {
                case AddressFormats.Decimal:
                    if(Vallera.DalmeRio.NumericConvert.IsNumeric(Symbol,NumericConvert.NumericType.Decimal))
                    {
                        Address=Convert.ToInt32(Symbol);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case AddressFormats.Octal:
                    if(Vallera.DalmeRio.NumericConvert.IsNumeric(Symbol,NumericConvert.NumericType.Octal))
                    {
                        Address=Convert.ToInt32(Symbol,8);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case AddressFormats.Hexadecimal:
                    if(Vallera.DalmeRio.NumericConvert.IsNumeric(Symbol,NumericConvert.NumericType.Hexadecimal))
                    {
                        Address=Convert.ToInt32(Symbol,16);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }

            Data.Address=Address;
            Data.DataType=type;
            Data.SubAddress=SubAddress;

            // The final range and type check runs on the complete value. output is written only
            // after it passes, so any failure leaves output untouched.
            if(!CheckMemoryDevice(Data))
            {
                return false;
            }
            
            output.Address=Data.Address;
            output.DataType=Data.DataType;
            output.DeviceID=Data.DeviceID;
            output.SubAddress=Data.SubAddress;
			output.Length=Data.Length;

            return true;
        }

		/// <summary>
		/// 取得下一個元件的組合語彙。
		/// </summary>
		/// <param name="address">來源組合語彙</param>
		/// <returns>下一個元件的組合語彙</returns>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
			// An invalid input yields PlcAddress.Empty.
			if(!CheckMemoryDevice(address))
			{
				return PlcAddress.Empty;
			}

			int length=0;
			PlcAddress output=address;
			// The step in device elements is the span in bits divided by NumberOfBits. Example: a
			// Word of Length 3 on a 16-bit device moves Address forward by 3. The switch compares
			// the full DataType, including the Array flag; types not listed leave a step of 0, so
			// the result equals the input.
			switch(address.DataType)
			{
				case (int)DataTypes.Word:
				case (int)(DataTypes.Array|DataTypes.Word):
					length=address.Length*16;
					break;
				case (int)DataTypes.DWord:
				case (int)(DataTypes.Array|DataTypes.DWord):
				case (int)(DataTypes.Array|DataTypes.Float):
					length=address.Length*32;
					break;
			}
			length/=base.NumberOfBits;
			output.Address+=length;
			// If the next element would run past Address_Max, the input address is returned
			// unchanged instead of Empty.
			if(!CheckMemoryDevice(output))
			{
				return address;
			}
			return output;
		}
    }
}
