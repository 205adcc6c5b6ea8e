/*
 * Checks, formats, parses and steps through relay addresses, which may carry a one-digit
 * hexadecimal sub-address after the address. CheckMemoryDevice is shared by all three public
 * methods. It tests device ID, array length, data type and range, and the alignment of non-bit
 * types, and it counts the sub-address when it measures how far an element reaches. When
 * HaveSubAddress is set, ConvertToString writes the sub-address as the last character, and
 * ConvertToPlcAddress reads the last character as the sub-address.
 */
using System;

namespace Vallera.DalmeRio.Device.LG
{
    public class Relay_MemoryDevice : AbstractMemoryDevice
    {
        public Relay_MemoryDevice()
            : base()
        {
        }

        #region override 
        public override string ConvertToString(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return "";

            string s = DeviceSymbol;
            switch (AddressFormat)
            {
                case AddressFormats.Decimal:
                    s += address.Address.ToString();
                    break;
                case AddressFormats.Octal:
                    s += Vallera.DalmeRio.NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
                    break;
                case AddressFormats.Hexadecimal:
                    s += address.Address.ToString("X");
                    break;
                default:
                    return "";
            }
            // The sub-address digit is appended directly after the address with no separator,
            // matching how ConvertToPlcAddress splits off the last character.
            if (HaveSubAddress)
                s += address.SubAddress.ToString("X");

            return s;
        }
        #endregion

        #region private function
        private bool CheckMemoryDevice(PlcAddress address)
        {
            if (address.DeviceID != DeviceID)
                return false;
            // Check array
            if (address.Length <= 0)
                return false;
            if (address.Length > 1 && SupportArray == false)
                return false;
            if (address.Length > 1 && address.DataType == (int)DataTypeMode.BIT)
                return false;


            // Check data type
            bool ok = false;
            foreach (int type in this.SupportDataType)
            {
                if (address.DataType == type)
                {
                    ok = true;
                    break;
                }
            }

            if (ok == false)
                return false;


            // Check address range
            if (address.Address < Address_Min)
                return false;

            if (address.Address > Address_Max)
                return false;

            int offset = 0;

            // offset is the bit index of the element's last bit. For a BIT it is Length-1 plus the
            // sub-address, and for a WORD it is Length×16-1. Any type not listed fails the check.
            switch (address.DataType)
            {
                case (int)DataTypeMode.BIT:
                    offset = address.Length - 1;
                    offset += address.SubAddress;
                    break;
                case (int)DataTypeMode.WORD:
                case 131:
                    offset = address.Length * 16 - 1;
                    break;
                case (int)DataTypeMode.DWORD:
                case 132:
                case 133:
                    offset = address.Length * 32 - 1;
                    break;
                default:
                    return false;
            }

            if( HaveSubAddress == true )
            {
                if( address.SubAddress > this.SubAddress_Max )
                    return false;
                if( address.SubAddress < this.SubAddress_Min )
                    return false;

                // Converts the bit index into whole addresses. A BIT at sub-address 14 with Length
                // 3 gives 2+14 = 16, which becomes 1, so Address+1 must not exceed Address_Max.
                // Without sub-addresses the bit index is compared as it stands.
                offset = offset /16;
            }

            if (address.Address + offset > Address_Max)
                return false;

            // Types wider than a bit must start at sub-address 0 when sub-addresses are used.
            // Otherwise they must start a multiple of Alignment above Address_Min.
            if ((address.DataType & (int)0x0F) > (int)DataTypeMode.BIT)
            {

                if (HaveSubAddress == true)
                {
                    if (address.SubAddress != 0)
                        return false;
                }
                else if (((address.Address - Address_Min) % this.Alignment) != 0)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region override
        public override bool ConvertToPlcAddress(String symbol, int type, int length, ref PlcAddress output)
        {
            string s = symbol.Trim().ToUpper();
            int address = 0, subaddress = 0;
            PlcAddress a1 = new PlcAddress(DeviceID, 0, 0, 0, length);

            // Check if special symbol
            if (!s.StartsWith(DeviceSymbol))
                return false;

            // Check length
            if (a1.Length <= 0)
                return false;

            if (a1.Length > 1 && SupportArray == false)
                return false;


            // Remove deive name
            s = s.Substring(DeviceSymbol.Length);

            // An empty remainder is rejected here, before Substring reads its last character.
            if (s.Length == 0)
                return false;


            // Get sub-address
            if (HaveSubAddress)
            {
                string e;
                // The last character is the hexadecimal sub-address; a remainder of "12A" gives
                // sub-address 10 and address 12.
                e = s.Substring(s.Length - 1, 1);
                if (!NumericConvert.IsNumeric(e, NumericConvert.NumericType.Hexadecimal))
                    return false;
                subaddress = Convert.ToInt32(e, 16);

                s = s.Substring(0, s.Length - 1);
            }



            // Chech address
            if (NumericConvert.IsNumeric(s, NumericConvert.NumericType.Decimal))
                address = Convert.ToInt32(s);
            else
                return false;

            a1.Address = address;
            a1.DataType = type;
            a1.SubAddress = subaddress;

            if (!CheckMemoryDevice(a1))
                return false;

            output.Address = a1.Address;
            output.DataType = a1.DataType;
            output.DeviceID = a1.DeviceID;
            output.SubAddress = a1.SubAddress;
            output.Length = a1.Length;
            return true;
        }

        /// <summary>
        /// Returns PlcAddress.Empty for an invalid address, and returns the same address when the
        /// next element is out of range.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            int offset = 0;
            PlcAddress a = address;

            switch (address.DataType)
            {
                case (int)DataTypeMode.BIT:
                    offset = address.Length;
                    break;
                case (int)DataTypeMode.WORD:
                case 131:
                    offset = address.Length * 16;
                    break;
                case (int)DataTypeMode.DWORD:
                case 132:
                case 133:
                    offset = address.Length * 32;
                    break;
                default:
                    break;
            }
            if (HaveSubAddress)
                offset += address.SubAddress;

            // offset counts bits from the start of the current address, including its sub-address.
            // With NumberOfBits 16, a BIT at address 5, sub-address 15 gives 16, so the next
            // element is address 6, sub-address 0.
            a.Address = a.Address + offset / NumberOfBits;
            a.SubAddress = offset % NumberOfBits;

            if (!CheckMemoryDevice(a))
                return address;

            return a;
        }

        #endregion

    }
}
