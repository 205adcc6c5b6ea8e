using System;

namespace Vallera.DalmeRio.Device.Matsushita
{
    /// <summary>
    /// FP relay device. With a sub-address (X, Y, R, L) an address is the word number followed by
    /// one hex bit digit (X12A = word 12, bit 10), the way Communication reads these devices word
    /// by word; without one (T, C contacts) every number is a single bit.
    /// </summary>
    public class Relay_MemoryDevice : AbstractMemoryDevice
    {
        public Relay_MemoryDevice()
            : base()
        {
        }

        #region private function
        /// <summary>
        /// Bits one element of the type covers; 0 for a type this device can not hold.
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
        /// True only if device, length, data type, range, sub-address and alignment all fit.
        /// </summary>
        private bool CheckMemoryDevice(PlcAddress address)
        {
            if (address.DeviceID != DeviceID || address.Length <= 0)
                return false;
            // Bit arrays are never accepted.
            if (address.Length > 1 && (SupportArray == false || address.DataType == (int)DataTypeMode.BIT))
                return false;
            if (Array.IndexOf(SupportDataType, address.DataType) < 0)
                return false;

            int bits = BitsOf(address.DataType) * address.Length;
            if (bits == 0 || address.Address < Address_Min || address.Address > Address_Max)
                return false;

            int sub = 0;
            if (HaveSubAddress)
            {
                if (address.SubAddress < SubAddress_Min || address.SubAddress > SubAddress_Max)
                    return false;
                // Wider-than-bit types start on a word.
                if (address.DataType != (int)DataTypeMode.BIT && address.SubAddress != 0)
                    return false;
                sub = address.SubAddress;
            }
            else
            {
                if (address.SubAddress != 0)
                    return false;
                if (address.DataType != (int)DataTypeMode.BIT && (address.Address - Address_Min) % Alignment != 0)
                    return false;
            }

            // The last address the element touches must not pass Address_Max.
            return address.Address + (sub + bits - 1) / NumberOfBits <= Address_Max;
        }

        private static string Format(int value, AddressFormats format)
        {
            switch (format)
            {
                case AddressFormats.Decimal:
                    return value.ToString();
                case AddressFormats.Octal:
                    return NumericConvert.ToOctal(Convert.ToUInt32(value));
                case AddressFormats.Hexadecimal:
                    return value.ToString("X");
            }
            return "";
        }

        /// <summary>
        /// Reads a number written in the given format; -1 if it is not one.
        /// </summary>
        private static int Parse(string s, AddressFormats format)
        {
            switch (format)
            {
                case AddressFormats.Decimal:
                    return NumericConvert.IsNumeric(s, NumericConvert.NumericType.Decimal) ? Convert.ToInt32(s, 10) : -1;
                case AddressFormats.Octal:
                    return NumericConvert.IsNumeric(s, NumericConvert.NumericType.Octal) ? Convert.ToInt32(s, 8) : -1;
                case AddressFormats.Hexadecimal:
                    return NumericConvert.IsNumeric(s, NumericConvert.NumericType.Hexadecimal) ? Convert.ToInt32(s, 16) : -1;
            }
            return -1;
        }
        #endregion

        #region override
        /// <summary>
        /// Empty string for an invalid address. Example: Address 12, SubAddress 10 gives "X12A";
        /// Address 0, SubAddress 10 gives "XA".
        /// </summary>
        public override string ConvertToString(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return "";

            string s = Format(address.Address, AddressFormat);
            if (s == "")
                return "";
            if (HaveSubAddress)
            {
                // Word 0 is written by its bit digit alone, as the FP does (X0 .. XF, then X10).
                if (address.Address == 0)
                    s = "";
                s += address.SubAddress.ToString("X");
            }
            return DeviceSymbol + s;
        }

        /// <summary>
        /// Parses the symbol, the word number and, for sub-address devices, one trailing hex digit.
        /// output changes only on success.
        /// </summary>
        public override bool ConvertToPlcAddress(String symbol, int type, int length, ref PlcAddress output)
        {
            string s = symbol.Trim().ToUpper();
            if (!s.StartsWith(DeviceSymbol))
                return false;
            s = s.Substring(DeviceSymbol.Length);

            PlcAddress a = new PlcAddress(DeviceID, 0, 0, type, length);
            if (HaveSubAddress)
            {
                if (s.Length == 0 || !NumericConvert.IsNumeric(s.Substring(s.Length - 1), NumericConvert.NumericType.Hexadecimal))
                    return false;
                a.SubAddress = Convert.ToInt32(s.Substring(s.Length - 1), 16);
                // A single digit is a bit of word 0.
                s = s.Length == 1 ? "0" : s.Substring(0, s.Length - 1);
            }
            a.Address = Parse(s, AddressFormat);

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
        /// Address just past this element (X12F as BIT gives X130). The input comes back when the
        /// next one is out of range, Empty when the input is invalid.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            PlcAddress a = address;
            int offset = BitsOf(address.DataType) * address.Length + (HaveSubAddress ? address.SubAddress : 0);
            a.Address += offset / NumberOfBits;
            a.SubAddress = HaveSubAddress ? offset % NumberOfBits : 0;

            if (!CheckMemoryDevice(a))
                return address;
            return a;
        }
        #endregion
    }
}
