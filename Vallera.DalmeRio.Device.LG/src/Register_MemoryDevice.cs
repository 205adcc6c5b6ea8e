/*
 * Checks, formats, parses and steps through register addresses that carry no sub-address.
 * CheckMemoryDevice is the shared check: device ID, array length, supported data type and the
 * address range, including the last address the element occupies. ConvertToString and
 * GetNextElement both run it before acting, and ConvertToPlcAddress runs it before writing
 * anything to its output.
 */
using System;

namespace Vallera.DalmeRio.Device.LG
{
    public class Register_MemoryDevice : AbstractMemoryDevice
    {
        public Register_MemoryDevice()
            : base()
        {
        }
		
        #region override 
        /// <summary>
        /// Returns an empty string for an address that fails the check or for an unknown
        /// AddressFormat.
        /// </summary>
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
            return s;
        }

        #endregion

        #region private function
        /// <summary>
        /// A bit type may not be an array, and the data type must match an entry of SupportDataType
        /// exactly, including any high bits.
        /// </summary>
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

            switch (address.DataType & (int)0x0F)
            {
                case (int)DataTypeMode.BIT:
                    offset = address.Length;
                    break;
                case (int)DataTypeMode.BYTE:
                    offset = address.Length * 8;
                    break;
                case (int)DataTypeMode.WORD:
                    offset = address.Length * 16;
                    break;
                case (int)DataTypeMode.DWORD:
                case (int)DataTypeMode.FLOAT:
                    offset = address.Length * 32;
                    break;
            }

            // Gives the number of address units past the start that the last bit uses. With
            // NumberOfBits 16, two DWORDs are 64 bits, and 63/16 = 3, so Address+3 must not exceed
            // Address_Max. A type that matches no case leaves offset at 0, and (0-1)/16 truncates
            // to 0.
            offset = (offset - 1) / NumberOfBits;

            if (address.Address + offset > Address_Max)
                return false;

            return true;

        }
        #endregion

        #region override

        public override bool ConvertToPlcAddress(String symbol, int type, int length, ref PlcAddress output)
        {
            // The text after the symbol is always parsed as decimal, whatever AddressFormat is,
            // and the sub-address is always 0. The output is written only when every check passes.
            string s = symbol.Trim().ToUpper();
            int address = 0, subaddress = 0;
            PlcAddress a1 = new PlcAddress(DeviceID, 0, 0, 0, length);

            // Check if special symbol
            if (!s.StartsWith(DeviceSymbol))
                return false;

            // Check array
            if (a1.Length <= 0)
                return false;
            if (a1.Length > 1 && SupportArray == false)
                return false;


            // Remove deive name
            s = s.Substring(DeviceSymbol.Length);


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
        /// Returns PlcAddress.Empty for an invalid address, and returns the same address unchanged
        /// when the next element would fall out of range.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            int offset = 0;
            PlcAddress a = address;

            // Matches the full DataType rather than its low bits, so any type not listed gives
            // offset 0 and the same address.
            switch (address.DataType)
            {
                case (int)DataTypeMode.WORD:
                case 131:
                    offset = address.Length * 16;
                    break;
                case (int)DataTypeMode.DWORD:
                case 132:
                case 133:
                    offset = address.Length * 32;
                    break;
            }

            offset = offset / NumberOfBits;

            a.Address = a.Address + offset;
            if (!CheckMemoryDevice(a))
                return address;

            return a;
        }

        #endregion
    }
}
