/*
 * Validates, formats and parses addresses of a register-style memory device whose symbol, format,
 * range, element width and supported types come from the base class. CheckMemoryDevice is the
 * shared gate: ConvertToString checks its input, ConvertToPlcAddress checks the address it parsed,
 * and GetNextElement checks both its input and its result.
 */
using System;
namespace Vallera.DalmeRio.Device.Keyence
{
    public class Register_MemoryDevice : AbstractMemoryDevice
    {
        public Register_MemoryDevice()
            : base()
        {
        }

        /// <summary>
        /// Returns the device symbol followed by the address in the configured base, or an empty
        /// string if the address fails the check or the format is not one of the three handled.
        /// </summary>
        public override string ConvertToString(PlcAddress address)
        {
            if (CheckMemoryDevice(address) == false)
                return "";

            string output = this.DeviceSymbol;

            switch (this.AddressFormat)
            {
                case AddressFormats.Decimal:
                    {
                        output += address.Address.ToString();
                        break;
                    }
                case AddressFormats.Octal:
                    {
                        output += NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
                        break;
                    }
                case AddressFormats.Hexadecimal:
                    {
                        output += address.Address.ToString("X");
                        break;
                    }
                default:
                    return "";
            }

            return output;
        }

        /// <summary>
        /// Rejects addresses from another device, lengths of 0 or less, arrays where not supported,
        /// bit arrays (type 0x01 with Length above 1), types not listed in SupportDataType, and
        /// starts outside Address_Min to Address_Max.
        /// </summary>
        private bool CheckMemoryDevice(PlcAddress address)
        {
            if (address.DeviceID != this.DeviceID)
                return false;

            if (address.Length <= 0)
                return false;

            if (address.Length > 1 && !SupportArray)
                return false;

            if (address.Length > 1 && address.DataType == 0x01)
                return false;

            bool typeSupported = false;
            foreach (int value in this.SupportDataType)
            {
                if (address.DataType == value)
                {
                    typeSupported = true;
                    break;
                }
            }
            if (typeSupported == false)
                return false;

            if (address.Address < this.Address_Min)
                return false;

            if (address.Address > this.Address_Max)
                return false;

            // Converts the array to bits by the type's low nibble, then finds how many elements
            // past the start the last bit lies. Example: NumberOfBits 16 and a double-word array
            // of 3 gives 96 bits, (96 - 1) / 16 = 5, so Address + 5 must not exceed Address_Max.
            // An unlisted nibble leaves len at 0, so with NumberOfBits above 1 only the start is
            // checked.
            int len = 0;
            switch (address.DataType & 0x0F)
            {
                case 0x01:
                    len = address.Length;
                    break;
                case 0x02:
                    len = address.Length * 0x08;
                    break;
                case 0x03:
                    len = address.Length * 0x10;
                    break;
                case 0x04:
                case 0x05:
                    len = address.Length * 0x20;
                    break;
                default:
                    break;
            }
            len = (len - 1) / this.NumberOfBits;
            if (address.Address + len > this.Address_Max)
                return false;

            return true;
        }

        /// <summary>
        /// The symbol is trimmed and upper-cased before the prefix match, and the rest is parsed as
        /// a decimal number. Output is filled only when the parsed address passes
        /// CheckMemoryDevice; on false it is left as it was.
        /// </summary>
        public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
        {
            string str = symbol.Trim().ToUpper();
            int addr = 0, subAddr = 0;
            PlcAddress address = new PlcAddress(this.DeviceID, 0, 0, 0, length);

            if (!str.StartsWith(this.DeviceSymbol))
                return false;
            
            if (address.Length <= 0)
                return false;

            if (address.Length > 1 && !this.SupportArray)
                return false;

            str = str.Substring(this.DeviceSymbol.Length);

            if (NumericConvert.IsNumeric(str, NumericConvert.NumericType.Decimal))
            {
                addr = Convert.ToInt32(str);
            }
            else
            {
                return false;
            }

            address.Address = addr;
            address.DataType = type;
            address.SubAddress = subAddr;

            if (CheckMemoryDevice(address) == false)
                return false;

            output.Address = address.Address;
            output.DataType = address.DataType;
            output.DeviceID = address.DeviceID;
            output.SubAddress = address.SubAddress;
            output.Length = address.Length;

            return true;
        }

        /// <summary>
        /// Returns the address just past this array: word types advance by Length × 16 bits and
        /// double-word types by Length × 32, divided by NumberOfBits. Example: NumberOfBits 16,
        /// type 0x04, Length 2 moves Address by 4. Other types advance by 0. An invalid input gives
        /// PlcAddress.Empty, and a result that fails the check returns the input unchanged.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            int incr = 0;
            if (CheckMemoryDevice(address) == false)
                return PlcAddress.Empty;

            PlcAddress output = address;

            switch (address.DataType)
            {
                case 0x03:
                case 0x83:
                    incr = address.Length * 0x10;
                    break;
                case 0x04:
                case 0x84:
                case 0x85:
                    incr = address.Length * 0x20;
                    break;
                default:
                    break;
            }
            incr = incr / this.NumberOfBits;
            output.Address += incr;

            if (CheckMemoryDevice(output) == false)
                return address;

            return output;
        }
    }
}
