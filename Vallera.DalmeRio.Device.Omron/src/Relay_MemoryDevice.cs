using System;

namespace Vallera.DalmeRio.Device.Omron
{
    /// <summary>
    /// Omron flag area (timer and counter completion flags): every number is one bit, written as
    /// the symbol and the flag number ("T100"); no sub-address.
    /// </summary>
    public class Relay_MemoryDevice : AbstractMemoryDevice
    {
        public Relay_MemoryDevice()
            : base()
        {
        }

        #region private function
        /// <summary>
        /// Flags one element of the type covers; 0 for a type this area can not hold.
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
        /// True only if device, length, data type, range and alignment fit; wider types than a
        /// bit start on an Alignment step from Address_Min.
        /// </summary>
        private bool CheckMemoryDevice(PlcAddress address)
        {
            if (address.DeviceID != DeviceID || address.Length <= 0 || address.SubAddress != 0)
                return false;
            if (address.Length > 1 && (SupportArray == false || address.DataType == (int)DataTypeMode.BIT))
                return false;
            if (Array.IndexOf(SupportDataType, address.DataType) < 0)
                return false;

            int bits = BitsOf(address.DataType) * address.Length;
            if (bits == 0 || address.Address < Address_Min)
                return false;
            if (address.DataType != (int)DataTypeMode.BIT && (address.Address - Address_Min) % Alignment != 0)
                return false;
            return address.Address + (bits - 1) / NumberOfBits <= Address_Max;
        }
        #endregion

        #region override
        public override string ConvertToString(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return "";

            switch (AddressFormat)
            {
                case AddressFormats.Decimal:
                    return DeviceSymbol + address.Address.ToString();
                case AddressFormats.Octal:
                    return DeviceSymbol + NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
                case AddressFormats.Hexadecimal:
                    return DeviceSymbol + address.Address.ToString("X");
            }
            return "";
        }

        /// <summary>
        /// The part after the symbol is the flag number in AddressFormat. output changes only on
        /// success.
        /// </summary>
        public override bool ConvertToPlcAddress(String symbol, int type, int length, ref PlcAddress output)
        {
            string s = symbol.Trim().ToUpper();
            if (!s.StartsWith(DeviceSymbol))
                return false;
            s = s.Substring(DeviceSymbol.Length);

            int address;
            if (AddressFormat == AddressFormats.Hexadecimal && NumericConvert.IsNumeric(s, NumericConvert.NumericType.Hexadecimal))
                address = Convert.ToInt32(s, 16);
            else if (AddressFormat == AddressFormats.Octal && NumericConvert.IsNumeric(s, NumericConvert.NumericType.Octal))
                address = Convert.ToInt32(s, 8);
            else if (AddressFormat == AddressFormats.Decimal && NumericConvert.IsNumeric(s, NumericConvert.NumericType.Decimal))
                address = Convert.ToInt32(s, 10);
            else
                return false;

            PlcAddress a = new PlcAddress(DeviceID, address, 0, type, length);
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
        /// The flag just past this element; the input when that one is out of range, Empty when
        /// the input is invalid.
        /// </summary>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            if (!CheckMemoryDevice(address))
                return PlcAddress.Empty;

            PlcAddress a = address;
            a.Address += BitsOf(address.DataType) * address.Length / NumberOfBits;
            if (!CheckMemoryDevice(a))
                return address;
            return a;
        }
        #endregion
    }
}
