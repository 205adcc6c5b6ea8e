/*
 * Converts between PlcAddress values and their text symbols for one memory device, and steps an
 * address to the element that follows it. All three operations go through CheckMemoryDevice. It
 * accepts an address only if the address belongs to this device, has a supported type and length,
 * and its whole span, measured against the device's own width, stays within Address_Min to
 * Address_Max. Address and sub-address text use the Decimal, Octal or Hexadecimal format set on
 * the base device, and any other format makes conversion fail.
 */
using System;

namespace Vallera.DalmeRio.Device.HMI_F7000
{
	public class MemoryDevice : AbstractMemoryDevice
	{
		public MemoryDevice():base()
		{
		}

        public override string ConvertToString(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
            {
                return "";
            }

            // Example: with symbol M and Hexadecimal address format, address 26 gives M1A. With
            // data type 1 and a Decimal sub-address of 3, the result becomes M1A.3.
            string _out = DeviceSymbol;

            switch (AddressFormat)
            {
                case AddressFormats.Decimal:
                    _out += address.Address.ToString();
                    break;
                case AddressFormats.Octal:
                    _out += NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
                    break;
                case AddressFormats.Hexadecimal:
                    _out += address.Address.ToString("X");
                    break;
                default:
                    return "";
            }

            // Only data type 1 gets a dot and a sub-address; for other types the check has already
            // required a sub-address of 0.
            if (address.DataType == 1)
            {
                _out += ".";

                switch (SubAddressFormat)
                {
                    case AddressFormats.Decimal:
                        _out += address.SubAddress.ToString();
                        break;
                    case AddressFormats.Octal:
                        _out += NumericConvert.ToOctal(Convert.ToUInt32(address.SubAddress));
                        break;
                    case AddressFormats.Hexadecimal:
                        _out += address.SubAddress.ToString("X");
                        break;
                    default:
                        return "";

                }
            }
            return _out;
        }

        private bool CheckMemoryDevice(PlcAddress address)
        {
            if (address.DeviceID != base.DeviceID)
            {
                return false;
            }

            if (address.Length <= 0)
            {
                return false;
            }
            if((address.Length > 1) && !SupportArray)
            {
                return false;
            }

            // Data type 1 is never accepted as an array.
            if ((address.Length > 1) && (address.DataType == 1))
            {
                return false;
            }

            bool typeSupported=false;

            foreach (int i in SupportDataType)
            {
                if (address.DataType == i)
                {
                    typeSupported = true;
                    break;
                }
            }

            if (!typeSupported)
            {
                return false;
            }

            if (address.Address < Address_Min)
            {
                return false;
            }

            if (address.Address > Address_Max)
            {
                return false;
            }

            // Only the low four bits choose the element width, so types that differ only in higher
            // bits measure the same. Type 1 counts 1 per element, type 2 eight, type 3 sixteen,
            // and types 4 and 5 thirty-two.
            int type = address.DataType & 0xF;

            int len = 0;
            switch(type)
            {
                case 1:
                    len = address.Length;
                    break;
                case 2:
                    len = 8 * address.Length;
                    break;
                case 3:
                    len = 16 * address.Length;
                    break;
                case 4:
                case 5:
                    len = 32 * address.Length;
                    break;
                default:
                    break;
            }

            if (HaveSubAddress)
            {
                len += address.SubAddress;
            }

            // Subtracting one turns the span into the offset of its last unit, which is then
            // divided by the device's own width. For example, two type-4 elements on a type-3
            // device give (64 - 1) / 16 = 3, so Address + 3 must not exceed Address_Max. An
            // unmatched type leaves -1, which divides to 0 (or to -1 for a device of type 1), so
            // only the start address is tested.
            len--;
            switch (DataType)
            {
                case 1:
                    len /= 1;
                    break;
                case 2:
                    len /= 8;
                    break;
                case 3:
                    len /= 16;
                    break;
                case 4:
                case 5:
                    len /= 32;
                    break;
            }

            if (address.Address + len > Address_Max)
            {
                return false;
            }

            // Data type 1 needs a sub-address from 0 to NumberOfBits - 1; every other type needs
            // exactly 0.
            if (address.DataType == 1)
            {
                if ((address.SubAddress < 0) || (address.SubAddress >= NumberOfBits))
                {
                    return false;
                }
            }
            else
            {
                if (address.SubAddress != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Parses text such as M1A.3 into output. Output is filled only after the parsed address
        /// passes CheckMemoryDevice, so on false it is left as passed in. The text is trimmed and
        /// upper-cased first, so lower-case input matches an upper-case DeviceSymbol.
        /// </summary>
        public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
        {
            string str=symbol.Trim().ToUpper();
            int addr=0;
            int sub = 0;

            // DeviceID comes from this device and Length from the argument. The length rules are
            // checked before any parsing.
            PlcAddress address = new PlcAddress(base.DeviceID, 0, 0, 0, length);

            if (!str.StartsWith(DeviceSymbol))
            {
                return false;
            }

            if (address.Length <= 0)
            {
                return false;
            }
            if ((address.Length > 1) && !SupportArray)
            {
                return false;
            }

            str = str.Substring(DeviceSymbol.Length);

            if (type == 1)
            {
                // For type 1, the first dot splits the address from the sub-address and must have
                // characters on both sides. With symbol M, both M.3 and M1A. fail.
                int position = str.IndexOf(".");
                if ((position <= 0) || (position >= str.Length - 1))
                {
                    return false;
                }

                string substr = str.Substring(position + 1, str.Length - position - 1);

                switch (SubAddressFormat)
                {
                    case AddressFormats.Decimal:
                        if (NumericConvert.IsNumeric(substr, NumericConvert.NumericType.Decimal))
                        {
                            sub = Convert.ToInt32(substr);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case AddressFormats.Octal:
                        if (NumericConvert.IsNumeric(substr, NumericConvert.NumericType.Octal))
                        {
                            sub = Convert.ToInt32(substr, 8);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    case AddressFormats.Hexadecimal:
                        if (NumericConvert.IsNumeric(substr, NumericConvert.NumericType.Hexadecimal))
                        {
                            sub = Convert.ToInt32(substr, 16);
                        }
                        else
                        {
                            return false;
                        }
                        break;
                    default:
                        return false;
                }

                str = str.Substring(0, position);
            }
            
            // The address part is parsed in AddressFormat after the sub-address has been cut off;
            // for example, 1A in Hexadecimal gives 26.
            switch (AddressFormat)
            {
                case AddressFormats.Decimal:
                    if (NumericConvert.IsNumeric(str, NumericConvert.NumericType.Decimal))
                    {
                        addr = Convert.ToInt32(str);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case AddressFormats.Octal:
                    if (NumericConvert.IsNumeric(str, NumericConvert.NumericType.Octal))
                    {
                        addr = Convert.ToInt32(str, 8);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                case AddressFormats.Hexadecimal:
                    if (NumericConvert.IsNumeric(str, NumericConvert.NumericType.Hexadecimal))
                    {
                        addr = Convert.ToInt32(str, 16);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }

            address.Address = addr;
            address.DataType = type;
            address.SubAddress = sub;

            if (!CheckMemoryDevice(address))
            {
                return false;
            }

            output.Address = address.Address;
            output.DataType = address.DataType;
            output.DeviceID = address.DeviceID;
            output.SubAddress = address.SubAddress;
            output.Length = address.Length;

            return true;
        }

        /// <summary>
        /// Returns PlcAddress.Empty for an invalid input, and returns the input itself when the
        /// next position would fall outside the device.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
            {
                return PlcAddress.Empty;
            }

            int len=0;

            PlcAddress _address = address;
            // The span is counted as in CheckMemoryDevice, with types 0x82 to 0x85 sized like 2 to
            // 5. An unmatched type counts only the sub-address.
            switch (address.DataType)
            {
                case 1:
                    len = address.Length;
                    break;
                case 2:
                case 0x82:
                    len = address.Length * 8;
                    break;
                case 3:
                case 0x83:
                    len = address.Length * 16;
                    break;
                case 4:
                case 5:
                case 0x84:
                case 0x85:
                    len = address.Length * 32;
                    break;
            }
            len += address.SubAddress;

            // The span is split into whole device units and leftover bits. For example, with
            // NumberOfBits 16, type 1, Address 10, sub-address 15 and Length 1, the span is 16, so
            // the next element is Address 11 with sub-address 0.
            _address.Address = _address.Address + (len / NumberOfBits);
            _address.SubAddress = _address.SubAddress + (len % NumberOfBits);
            // For type 1 the span already includes the old sub-address, so the leftover replaces
            // the sub-address instead of being added to it.
            if (address.DataType == 1)
            {
                _address.SubAddress = len % NumberOfBits;
            }
            if (!CheckMemoryDevice(_address))
            {
                return address;
            }

            return _address;
        }
	}
}
