/*
 * Provides the ModBus controller and a memory device type for it. The controller opens
 * ModBus_Dialog to edit an address and hands communication building to Communication. It also
 * creates serial or ModBus TCP server settings from its connection type, falling back to the base
 * class otherwise. Relay_MemoryDevice turns a PlcAddress into text and back in the device's
 * decimal, octal or hexadecimal format, and steps to the following element. All three of those
 * paths share CheckMemoryDevice, which checks the device ID, length, data type, range, span and
 * alignment.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Device.ModBus
{
	/// <summary>
	/// A c# controller demo for DalmeRio.
	/// </summary>
	public class ModBus : AbstractController
	{
		/// <summary>
		/// The only constructor.
		/// </summary>
		/// <param name="id">
		/// The controller ID. A mapping key in DalmeRio.
		/// </param>
		/// <param name="company">
		/// The company name of controller. 
		/// This name must same with your folder name in Device/Controller.
		/// </param>
		/// <param name="modelName">
		/// The controller model name. 
		/// This name must same with your child folder name in Device/Controller/[company].
		/// And it will be shown in Setup Utility.
		/// </param>
		/// <param name="file">
		/// The controller file name.
		/// This name must same with DalmeRio controller parameter.
		/// </param>
		public ModBus(int id, string company, string modelName, string file)
			: base(id, company, modelName, file)
		{
		}
		
		/// <inheritdoc/>
		public override DialogResult ShowDialog(IWin32Window owner, int type, ref PlcAddress address)
		{
            // Address is set after construction because its setter fills the dialog's controls.
            // The caller's address is replaced only when the dialog ends with OK.
            ModBus_Dialog listform = new ModBus_Dialog(this, type);
            listform.Address = address;
			DialogResult result = listform.ShowDialog(owner);
			if( result == DialogResult.OK )
				address = listform.Address;
			return result;
		}

		/// <inheritdoc/>
		public override void BuildBestCommunication(ArrayList list, DataTable table)
		{
			Communication c = new Communication();
			c.BuildBestCommunication( list, table );
		}

		/// <inheritdoc/>
		public override IDeviceSetting GetDreviceSetting(IDeviceSetting id)
		{
			// With no existing setting, a new one is seeded from this controller's station number,
			// and for Ethernet also from its IP and port. With an existing setting, the matching
			// type's copy constructor takes its values over. Ethernet in client mode, or any other
			// connection type, goes to the base implementation.
			if( id == null )
			{
				if( this.ConnectType == ConnectType.SerialPort)
				{
					SerialDeviceSetting s = new SerialDeviceSetting(this.ControllerID);
					s.StationNo = this.Station;
					return s;
				}
				else if( this.ConnectType == ConnectType.Ethernet && this.CommNature == CommNature.Server )
				{
					ModbusTcpServerSetting s = new ModbusTcpServerSetting(this.ControllerID);
					s.StationNo = this.Station;
					s.SetIP(this.IP);
					s.PortNo = this.PortNo;
					return s;
				}
			}
			else
			{
				if( this.ConnectType == ConnectType.SerialPort)
				{
					return new SerialDeviceSetting( this.ControllerID, id );
				}
				else if( this.ConnectType == ConnectType.Ethernet && this.CommNature == CommNature.Server )
				{
					return new ModbusTcpServerSetting(this.ControllerID, id);
				}
			}
            return base.GetDreviceSetting(id);

		}
	}

    /// <summary>
    /// Memory device whose addresses are written as its symbol followed by the number in
    /// AddressFormat.
    /// </summary>
    public class Relay_MemoryDevice : AbstractMemoryDevice
    {
        public Relay_MemoryDevice()
        {
        }

        /// <inheritdoc/>
        public override string ConvertToString(PlcAddress address)
        {
            // Example: address 26 becomes the lower-case symbol followed by 26, 32 or 1A in
            // decimal, octal or hexadecimal format. An address that fails the checks, or a format
            // not handled below, gives an empty string.
            if (!this.CheckMemoryDevice(address))
                return "";
            string ret = this.DeviceSymbol.ToLower();

            switch (this.AddressFormat)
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

            return ret;
        }

        /// <summary>
        /// Rejects, in this order: a different device ID, a length below 1, an array on a device
        /// without array support, a bit array, a data type missing from SupportDataType, and an
        /// address outside Address_Min..Address_Max.
        /// </summary>
        private bool CheckMemoryDevice(PlcAddress address)
        {
            if (address.DeviceID != this.DeviceID)
                return false;
            if (address.Length <= 0)
                return false;
            if (address.Length > 1 && !this.SupportArray)
                return false;
            if (address.Length > 1 && address.DataType == (int)DataTypeMode.BIT)
                return false;

            bool support = false;
            foreach (int i in this.SupportDataType)
            {
                if (address.DataType == i)
                {
                    support = true;
                    break;
                }
            }
            if (!support)
                return false;

            // Address validate.
            if (address.Address < this.Address_Min)
                return false;
            if (address.Address > this.Address_Max)
                return false;

            // The span is counted in bits, then turned into address units of NumberOfBits, so the
            // last unit spanned must stay in range. Example: DataType 3 with Length 2 spans 32
            // bits, which on a 16-bit device is 2 units, so Address + 1 must not exceed
            // Address_Max.
            int remainBit = 0;
            // Each listed type is given an element width of 1, 8, 16 or 32 bits. Any other type is
            // rejected here.
            switch (address.DataType)
            {
                case (int)DataTypeMode.BIT:
                    remainBit = address.Length;
                    break;
                case 2:
                case 130:
                    remainBit = address.Length * 8;
                    break;
                case 3:
                case 131:
                    remainBit = address.Length * 16;
                    break;
                case 4:
                case 132:
                case 133:
                    remainBit = address.Length * 32;
                    break;
                default:
                    return false;
            }
            // Ceiling division gives how many device units the span touches, and subtracting one
            // turns that into the offset of the last unit. For example, a single bit gives (1 +
            // 15) / 16 = 1 unit on a 16-bit device, offset 0, so only Address itself has to be in
            // range.
            int remainUnits = (remainBit + this.NumberOfBits - 1) / this.NumberOfBits;
            remainUnits--;
            if (address.Address + remainUnits > this.Address_Max)
                return false;

            // Check alignment.
            if ((address.DataType & 15) > 1 &&
                (address.Address - this.Address_Min) % this.Alignment != 0)
                return false;

            // To get here the address also passed the alignment test. For types whose low four
            // bits exceed 1, the offset from Address_Min must be a multiple of Alignment; for
            // example, Alignment 2 with Address_Min 0 rejects address 5.
            return true;
        }

        /// <inheritdoc/>
        public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
        {
            // Input is trimmed and uppercased before the prefix test, so lower-case text is
            // accepted, but matching relies on DeviceSymbol being upper case.
            string upet = symbol.Trim().ToUpper();
            // Built with the requested length so the length checks can reject before any parsing.
            PlcAddress result = new PlcAddress(this.DeviceID, 0, 0, 0, length);

            if (!upet.StartsWith(this.DeviceSymbol))
                return false;
            if (result.Length <= 0)
                return false;
            if (result.Length > 1 && !this.SupportArray)
                return false;

            // What follows the symbol must be a number in AddressFormat; for example, "1A" gives
            // 26 in hexadecimal. Text that is not a number, or a format not handled below, returns
            // false.
            upet = upet.Substring(this.DeviceSymbol.Length);
            int addr = 0;
            switch (this.AddressFormat)
            {
                case AddressFormats.Decimal:
                    if (NumericConvert.IsNumeric(upet, NumericConvert.NumericType.Decimal))
                        addr = Convert.ToInt32(upet);
                    else
                        return false;
                    break;
                case AddressFormats.Octal:
                    if (NumericConvert.IsNumeric(upet, NumericConvert.NumericType.Octal))
                        addr = Convert.ToInt32(upet, 8);
                    else
                        return false;
                    break;
                case AddressFormats.Hexadecimal:
                    if (NumericConvert.IsNumeric(upet, NumericConvert.NumericType.Hexadecimal))
                        addr = Convert.ToInt32(upet, 16);
                    else
                        return false;
                    break;
                default:
                    return false;
            }

            result.Address = addr;
            result.DataType = type;
            // Text carries no bit offset, so SubAddress is always 0.
            result.SubAddress = 0;

            // output is written field by field only after the full check passes, so a false return
            // leaves it as it was.
            if (!this.CheckMemoryDevice(result))
                return false;

            output.Address = result.Address;
            output.DataType = result.DataType;
            output.DeviceID = result.DeviceID;
            output.SubAddress = result.SubAddress;
            output.Length = result.Length;
            return true;
        }

        /// <inheritdoc/>
        public override PlcAddress GetNextElement(PlcAddress address)
        {
            // An address that fails the checks yields PlcAddress.Empty.
            if (!this.CheckMemoryDevice(address))
                return PlcAddress.Empty;

            int inc = 0;
            PlcAddress ret = address;
            switch (address.DataType)
            {
                case (int)DataTypeMode.BIT:
                    inc = 1;
                    break;
                case 2:
                case 130:
                    inc = 8;
                    break;
                case 3:
                case 131:
                    inc = 16;
                    break;
                case 4:
                case 132:
                case 133:
                    inc = 32;
                    break;
            }
            // The step in device units is Length times the element width, divided by NumberOfBits
            // and rounded down. For example, Length 1 of a 32-bit type on a 16-bit device steps 2
            // addresses, and Length 3 of a 16-bit type steps 3. Types outside the list never reach
            // this point, because CheckMemoryDevice has already rejected them.
            inc = address.Length * inc / this.NumberOfBits;

            ret.Address = ret.Address + inc;

            // If the next element would fall outside the device, the input address is returned
            // unchanged rather than Empty.
            if (!this.CheckMemoryDevice(ret))
                return address;

            return ret;
        }
    }
}
