/*
 * Validates, formats and parses addresses of a relay-style bit device, which may carry a two-digit
 * sub-address for the bit within each address. Symbol, ranges, sub-address range, alignment and
 * element width come from the base class. ConvertToPlcAddress splits the text into address and
 * sub-address and checks the result with CheckMemoryDevice; ConvertToString and GetNextElement run
 * the same check on their input, and GetNextElement also checks the address it computes.
 */
using System;
namespace Vallera.DalmeRio.Device.Keyence
{
    public class Relay_MemoryDevice : AbstractMemoryDevice
    {
        public Relay_MemoryDevice()
            : base()
        {
        }

        /// <summary>
        /// Example: address 12 with sub-address 5 in decimal format gives the symbol followed by
        /// 1205; the sub-address is always written as two decimal digits.
        /// </summary>
        public override string ConvertToString(PlcAddress address)
        {
            if (CheckMemoryDevice(address) == false)
                return "";
            
            string output = this.DeviceSymbol;     

            switch (AddressFormat)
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

            if (HaveSubAddress)
            {
                output += address.SubAddress.ToString("D2");
            }
            return output;
        }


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

            // len counts bits from the start of the word: for a bit type the sub-address is added,
            // so Length 1 at SubAddress 15 gives 16. Types other than 0x01, 0x03, 0x83, 0x04, 0x84
            // and 0x85 are rejected here.
            int len = 0;

            switch (address.DataType)
            {
                case 0x01:
                    len = address.Length;
                    len += address.SubAddress;
                    break;
                case 0x03:
                case 0x83:
                    len = address.Length * 0x10;
                    break;
                case 0x04:
                case 0x84:
                case 0x85:
                    len = address.Length * 0x20;
                    break;
                default:
                    return false;
            }
            // len is now the index of the last bit.
            len--;

            if (HaveSubAddress)
            {
                if (address.SubAddress > SubAddress_Max)
                    return false;

                if (address.SubAddress < SubAddress_Min)
                    return false;

                // With sub-addresses each address holds 16 bits, so this gives how many addresses
                // past the start the data reaches. Example: a word array of Length 2 gives 31 / 16
                // = 1. Without sub-addresses len stays in bits, one per address.
                len = len / 16;
            }
            if (address.Address + len > this.Address_Max)
                return false;

            // Word and double-word data must start on a word: at sub-address 0, or, without
            // sub-addresses, at a multiple of Alignment above Address_Min. Example: with
            // Address_Min 0 and Alignment 16, 32 passes and 40 fails.
            if ((address.DataType & 0x0F) > 0x01)
            {
                if (HaveSubAddress)
                {
                    if (address.SubAddress != 0)
                        return false;
                }
                else if ((address.Address - this.Address_Min) % this.Alignment != 0)
                    return false;
            }

            return true;
        }

        public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
        {
            string str = symbol.Trim().ToUpper();
            PlcAddress address = new PlcAddress(this.DeviceID, 0, 0, 0, length);

            if (!str.StartsWith(this.DeviceSymbol))
                return false;

            if (address.Length <= 0)
                return false;

            if (address.Length > 1 && !this.SupportArray)
                return false;

            str = str.Substring(this.DeviceSymbol.Length);

            if (str.Length == 0)
                return false;

            // With sub-addresses the last two characters are the sub-address and the rest is the
            // address, so 1205 means address 12, bit 5; a single character is taken as the
            // sub-address of address 0.
            int addr = 0, subAddr = 0;
            if (HaveSubAddress)
            {
                string symOfSubAddr;
                if (str.Length >= 2)
                {
                    symOfSubAddr = str.Substring(str.Length - 2, 2);
                    str = str.Substring(0, str.Length - 2);
                }
                else
                {
                    symOfSubAddr = str;
                    str = "0";
                }
                if (NumericConvert.IsNumeric(symOfSubAddr, NumericConvert.NumericType.Decimal))
                {
                    subAddr = Convert.ToInt32(symOfSubAddr, 10);
                }
                else
                {
                    return false;
                }
            }

            // The address is parsed as decimal, and output is written only after the full check
            // passes, so on false it is left as it was.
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

        public override PlcAddress GetNextElement(PlcAddress address)
        {
            int incr = 0;
            if (CheckMemoryDevice(address) == false)
                return PlcAddress.Empty;

            PlcAddress output = address;

            switch (address.DataType)
            {
                case 0x01:
                    incr = address.Length;
                    break;
                case 0x03:
                case 0x83:
                    incr = address.Length * 0x10;
                    break;
                case 0x04:
                case 0x84:
                case 0x85:
                    incr = address.Length * 0x20;
                    break;
                // Not reached for addresses that passed the check above, since it rejects every
                // other type.
                default:
                    break;
            }
            // Counting from the start of the word lets the carry into the next address fall out of
            // the division. Example: NumberOfBits 16, a bit type of Length 3 at SubAddress 14
            // gives 17, so Address + 1 and SubAddress 1.
            if (HaveSubAddress)
            {
                incr +=  address.SubAddress;
            }

            output.Address += incr / NumberOfBits;
            output.SubAddress = incr % NumberOfBits;
            // If the next element fails the check, the input address comes back unchanged rather
            // than Empty.
            if (CheckMemoryDevice(output) == false)
                return address;

            return output;
        }
    }
}
