using System;

namespace Vallera.DalmeRio.Device.Omron
{
    /// <summary>
    /// Omron channel area (CIO, A, H, W, D, DR, IR, EM, timer/counter PV): a channel is one word of
    /// NumberOfBits bits. Words are written "D100"; a single bit, where the area allows BIT, as
    /// channel and two-digit bit "CIO100.05", the bit ranging over 0..NumberOfBits-1 as
    /// Omron_C_Dialog offers it.
    /// </summary>
    public class Register_MemoryDevice : AbstractMemoryDevice
    {
        public Register_MemoryDevice()
            : base()
        {
        }

        #region private function
        /// <summary>
        /// Bits one element of the type covers; 0 for a type this area can not hold.
        /// </summary>
        private static int BitsOf(int dataType)
        {
            switch (dataType & 0x0F)
            {
                case (int)DataTypeMode.BIT:
                    return 1;
                case (int)DataTypeMode.WORD:
                    return 16;
                case (int)DataTypeMode.DWORD:
                case 5:
                    return 32;
            }
            return 0;
        }

        /// <summary>
        /// True only if device, length, data type, channel range and bit fit. A bit uses
        /// SubAddress as its bit number; wider types start on a channel (SubAddress 0) and must
        /// end by Address_Max.
        /// </summary>
        private bool CheckMemoryDevice(PlcAddress address)
        {
            if (address.DeviceID != DeviceID || address.Length <= 0)
                return false;
            if (address.Length > 1 && (SupportArray == false || address.DataType == (int)DataTypeMode.BIT))
                return false;
            if (Array.IndexOf(SupportDataType, address.DataType) < 0)
                return false;

            int bits = BitsOf(address.DataType) * address.Length;
            if (bits == 0 || address.Address < Address_Min || address.Address > Address_Max)
                return false;

            if (address.DataType == (int)DataTypeMode.BIT)
                return address.SubAddress >= 0 && address.SubAddress < NumberOfBits;
            if (address.SubAddress != 0)
                return false;
            // Example: DWORD, Length 3 covers (96 - 1) / 16 = 5 channels after the first.
            return address.Address + (bits - 1) / NumberOfBits <= Address_Max;
        }
        #endregion

        #region override
        public override string ConvertToString(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return "";

            string s;
            switch (AddressFormat)
            {
                case AddressFormats.Decimal:
                    s = address.Address.ToString();
                    break;
                case AddressFormats.Octal:
                    s = NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
                    break;
                case AddressFormats.Hexadecimal:
                    s = address.Address.ToString("X");
                    break;
                default:
                    return "";
            }
            if (address.DataType == (int)DataTypeMode.BIT)
                s += "." + address.SubAddress.ToString("D2");
            return DeviceSymbol + s;
        }

        /// <summary>
        /// Parses the symbol, the channel in AddressFormat and, for BIT only, "." and the decimal
        /// bit number. output changes only on success.
        /// </summary>
        public override bool ConvertToPlcAddress(String symbol, int type, int length, ref PlcAddress output)
        {
            string s = symbol.Trim().ToUpper();
            if (!s.StartsWith(DeviceSymbol))
                return false;
            s = s.Substring(DeviceSymbol.Length);

            PlcAddress a = new PlcAddress(DeviceID, 0, 0, type, length);
            int dot = s.IndexOf('.');
            if ((dot >= 0) != (type == (int)DataTypeMode.BIT))
                return false;
            if (dot >= 0)
            {
                string bit = s.Substring(dot + 1);
                if (!NumericConvert.IsNumeric(bit, NumericConvert.NumericType.Decimal))
                    return false;
                a.SubAddress = Convert.ToInt32(bit, 10);
                s = s.Substring(0, dot);
            }

            if (AddressFormat == AddressFormats.Hexadecimal && NumericConvert.IsNumeric(s, NumericConvert.NumericType.Hexadecimal))
                a.Address = Convert.ToInt32(s, 16);
            else if (AddressFormat == AddressFormats.Octal && NumericConvert.IsNumeric(s, NumericConvert.NumericType.Octal))
                a.Address = Convert.ToInt32(s, 8);
            else if (AddressFormat == AddressFormats.Decimal && NumericConvert.IsNumeric(s, NumericConvert.NumericType.Decimal))
                a.Address = Convert.ToInt32(s, 10);
            else
                return false;

            if (!CheckMemoryDevice(a))
                return false;
            output.DeviceID = a.DeviceID;
            output.Address = a.Address;
            output.SubAddress = a.SubAddress;
            output.DataType = a.DataType;
            output.Length = a.Length;
            return true;
        }

        /// <summary>
        /// Address just past this element (CIO100.15 as BIT gives CIO101.00); the input when that
        /// one is out of range, Empty when the input is invalid.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            PlcAddress a = address;
            int offset = BitsOf(address.DataType) * address.Length + address.SubAddress;
            a.Address += offset / NumberOfBits;
            a.SubAddress = address.DataType == (int)DataTypeMode.BIT ? offset % NumberOfBits : 0;
            if (!CheckMemoryDevice(a))
                return address;
            return a;
        }
        #endregion
    }
}
