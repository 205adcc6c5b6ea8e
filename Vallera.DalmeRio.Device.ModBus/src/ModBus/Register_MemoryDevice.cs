/*
 * Converts between text symbols and PlcAddress values for one register device and checks addresses
 * against that device's limits. A symbol is the device symbol, the address in the device's number
 * format and, for type 1, a dot and the bit number. Formatting and parsing both reject addresses
 * that CheckMemoryDevice finds invalid. GetNextElement uses the same check to step past an array.
 */
using System;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Device.ModBus
{
    /// <summary>
    /// General register
    /// </summary>
    public class Register_MemoryDevice : AbstractMemoryDevice
    {
        public Register_MemoryDevice()
        {
        }
        #region Override methods
        /// <summary>
        /// Convert device address to string
        /// </summary>
        public override string ConvertToString(Vallera.DalmeRio.Device.PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return "";
            // Example with symbol R, decimal format, address 100, type 1 and bit 3: the result is
            // "r100.3". An invalid address or unknown format gives an empty string, which the
            // dialog treats as a rejected address.
            string ret = base.DeviceSymbol.ToLower();
            switch (base.AddressFormat)
            {
                case AddressFormats.Decimal:
                    ret += address.Address.ToString();
                    break;
                case AddressFormats.Octal:
                    ret += NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
                    break;
                case AddressFormats.Hexadecimal:
                    ret += address.Address.ToString("X");
                    break;
                default:
                    return "";
            }            
            if (address.DataType == 1)
            {
                ret += ".";
                switch (base.SubAddressFormat)
                {
                    case AddressFormats.Decimal:
                        ret += address.SubAddress.ToString();
                        break;
                    case AddressFormats.Octal:
                        ret += NumericConvert.ToOctal(Convert.ToUInt32(address.SubAddress));
                        break;
                    case AddressFormats.Hexadecimal:
                        ret += address.SubAddress.ToString("X");
                        break;
                    default:
                        return "";
                }
            }
            return ret;
        }
        /// <summary>
        /// Convert to device address
        /// </summary>
        public override bool ConvertToPlcAddress(string symbol, int type, int length, ref Vallera.DalmeRio.Device.PlcAddress output)
        {
            // The input is upper-cased before the prefix check, so a match needs an upper-case
            // DeviceSymbol, while ConvertToString writes the symbol in lower case.
            string symbolText=symbol.Trim().ToUpper();
            int Address = 0;
            int SubAddress = 0;
            // Length comes from the argument and is checked at once; the address, type and bit are
            // filled in after parsing.
            PlcAddress result = new PlcAddress(this.DeviceID, 0, 0, 0, length);

            if (symbolText.StartsWith(base.DeviceSymbol) == false)
                return false;
            if (result.Length <= 0)
                return false;
            if (result.Length > 1 && base.SupportArray == false)
                return false;

            symbolText = symbolText.Substring(base.DeviceSymbol.Length);
            if (type == 1)
            {
                int idx = symbolText.IndexOf(".");
                // Once the symbol is removed, the dot needs at least one character on each side,
                // so "R.5", "R12." and "R12" all fail for type 1.
                if (idx <= 0 || idx >= symbolText.Length-1)
                    return false;
                string SubAddress_temp = symbolText.Substring(idx+1, symbolText.Length-idx-1);
                switch(base.SubAddressFormat)
                {
                    case AddressFormats.Decimal:
                        if (NumericConvert.IsNumeric(SubAddress_temp, NumericConvert.NumericType.Decimal))
                            SubAddress = Convert.ToInt32(SubAddress_temp);
                        else 
							return false;
                        break;
                    case AddressFormats.Octal:
                        if (NumericConvert.IsNumeric(SubAddress_temp, NumericConvert.NumericType.Octal))
                            SubAddress = Convert.ToInt32(SubAddress_temp, 8);
                        else
                            return false;
                        break;
                    case AddressFormats.Hexadecimal:
                        if (NumericConvert.IsNumeric(SubAddress_temp, NumericConvert.NumericType.Hexadecimal))
                            SubAddress = Convert.ToInt32(SubAddress_temp, 16);
                        else
                            return false;
                        break;
                    default:
                        return false;
                }
                // Keeps only the text before the dot for the address parse.
                symbolText = symbolText.Substring(0, idx);
            }

            switch(base.AddressFormat)
            {
                case AddressFormats.Decimal:
                    if (NumericConvert.IsNumeric(symbolText, NumericConvert.NumericType.Decimal))
                        Address = Convert.ToInt32(symbolText);
                    else
						return false;
                    break;
                case AddressFormats.Octal:
                    if (NumericConvert.IsNumeric(symbolText, NumericConvert.NumericType.Octal))
                        Address = Convert.ToInt32(symbolText, 8);
                    else
                        return false;
                    break;
                case AddressFormats.Hexadecimal:
                    if (NumericConvert.IsNumeric(symbolText, NumericConvert.NumericType.Hexadecimal))
                        Address = Convert.ToInt32(symbolText, 16);
                    else
                        return false;
                    break;
                default:
                    return false;
            }
            result.Address = Address;
            result.DataType = type;
            result.SubAddress = SubAddress;
            // output is written only after the full check passes, so a false return leaves it
            // unchanged.
            if (CheckMemoryDevice(result) == false)
                return false;
            output.Address = result.Address;
            output.DataType = result.DataType;
            output.DeviceID = result.DeviceID;
            output.SubAddress = result.SubAddress;
            output.Length = result.Length;
            return true;
        }
        /// <summary>
        /// get the next device address
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            // An invalid input gives PlcAddress.Empty. If the next address fails the check, the
            // original address is returned unchanged.
            if (CheckMemoryDevice(address) == false)
                return PlcAddress.Empty;

            // Step equals the bits occupied divided by bits per address. Example: 2 double words
            // (64 bits) on a 16-bit register move the address by 4. Types 131, 132 and 133 share
            // their low four bits with 3, 4 and 5. Types without a case, such as 1, give a step of
            // 0.
            int length=0;
            PlcAddress next_address = address;
            switch(address.DataType)
            {
                case 3:
                case 131:
                    length = address.Length * 16;
                    break;
                case 4:
                case 5:
                case 132:
                case 133:
                    length = address.Length * 32;
                    break;
            }
            length = length / base.NumberOfBits;
            next_address.Address += length;
            if (CheckMemoryDevice(next_address) == false)
                return address;
            return next_address;
        }
        #endregion
        #region Method
       
        /// <summary>
        /// Check the device address is valid or not
        /// </summary>
        bool CheckMemoryDevice(PlcAddress address)
        {
            // Rejects a different device, a length of zero or less, arrays on a device without
            // array support, and arrays of type 1.
            if (address.DeviceID != base.DeviceID)
                return false;
            if (address.Length <= 0)
                return false;
            if (address.Length > 1 && base.SupportArray == false)
                return false;
            if (address.Length > 1 && address.DataType == 1)
                return false;
            // The type must exactly match an entry of SupportDataType, so the high bits of a type
            // such as 131 matter here, unlike in the switch below.
            bool IsMatch = false;
            foreach (int i in base.SupportDataType)
            {
                if (address.DataType == i)
                {
                    IsMatch = true;
                    break;
                }
            }
            if (IsMatch == false)
                return false;
            if (address.Address < base.Address_Min)
                return false;
            if (address.Address > base.Address_Max)
                return false;
            // Holds bits, not bytes: the masked type gives 1, 8, 16 or 32 bits per element.
            int temp_byteNum = 0;
            switch (address.DataType&0x0F)
            {
                case 1:
                    temp_byteNum = address.Length;
                    break;
                case 2:
                    temp_byteNum = address.Length * 8;
                    break;
                case 3:
                    temp_byteNum = address.Length * 16;
                    break;
                case 4:
                case 5:
                    temp_byteNum = address.Length * 32;
                    break;
            }
            // Extra addresses the data spans past the first, as (bits - 1) / NumberOfBits.
            // Example: 3 words (48 bits) on a 16-bit register add 2, so with maximum 100 address
            // 98 passes and 99 fails. A single bit adds 0.
            temp_byteNum = (temp_byteNum-1) / base.NumberOfBits;
            if (address.Address + temp_byteNum > base.Address_Max)
                return false;
            return true;
        }
        #endregion
    }
}
