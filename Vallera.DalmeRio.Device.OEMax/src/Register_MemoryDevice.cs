/*
 * Word-addressed memory device. CheckMemoryDevice accepts an address only if it matches this
 * device's ID, has a valid length and supported type, and keeps both its first and last word
 * within the address range. ConvertToString formats valid addresses as the device symbol plus the
 * address, and uses an empty string to mean rejection. ConvertToPlcAddress parses text back by
 * reusing that check. GetNextElement steps past one value.
 */
using System;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.OEMax
{
	/// <summary>
	/// Register_MemoryDevice
	/// </summary>
	public class Register_MemoryDevice : AbstractMemoryDevice
	{
		/// <summary>
		/// Costructor
		/// </summary>
		public Register_MemoryDevice()
		{}
		
		/// <summary>
		/// check the device is illegal
		/// </summary>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			if ( address.DeviceID != this.DeviceID )
				return false;
			if ( address.Length <= 0 )
				return false;
			if ( address.Length > 1 && !this.SupportArray )
				return false;

			bool dataTypeSupported = false;
			foreach (int i in SupportDataType)
				if (i == address.DataType)
				{
					dataTypeSupported = true;
					break;
				}
			if (!dataTypeSupported)
				return false;

			if (address.Address < this.Address_Min)
				return false;
			if (address.Address > this.Address_Max)
				return false;

			int NumberOfBits_Offset = 0;
			
			switch(address.DataType & 0x0F)
			{
				case (int)DataTypes.Bit:
					NumberOfBits_Offset = address.Length;
					break;
				case (int)DataTypes.Byte:
					NumberOfBits_Offset = address.Length * 8;
					break;
				case (int)DataTypes.Word:
					NumberOfBits_Offset = address.Length * 16;
					break;
				case (int)DataTypes.DWord:
				case 0x05://DataType_Float:
					NumberOfBits_Offset = address.Length * 32;
					break;
			}
			
			// Index of the last device the value touches. Example: DWord with length 2 on a 16-bit
			// device is 64 bits, and (64 - 1) / 16 = 3, so start 100 needs Address_Max of at least
			// 103. Unsized types stay at 0, because (0 - 1) / 16 truncates to 0.
			NumberOfBits_Offset = (NumberOfBits_Offset - 1) / this.NumberOfBits;

			if (address.Address + NumberOfBits_Offset > this.Address_Max)
				return false;

			return true;

		}

		#region AbstractMemoryDevice override

		/// <summary>
		/// ConvertToString
		/// </summary>
		public override string ConvertToString(PlcAddress address)
		{
			if ( !CheckMemoryDevice(address) )
				return "";

			// Address 12 with sub-address 3 on a decimal device with sub-addresses gives the
			// symbol followed by "12.3".
			string output = this.DeviceSymbol;
			switch ( this.AddressFormat )
			{
				case AddressFormats.Decimal:
					output += address.Address.ToString();
					break;
				case AddressFormats.Octal:
					output += NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
					break;
				case AddressFormats.Hexadecimal:
					output += address.Address.ToString("X");
					break;
				default:
					return "";
			}

			if (this.HaveSubAddress)
			{
				output += "." + Convert.ToString(address.SubAddress);
			}
			else
				if (address.SubAddress != 0)
					return "";

			return output;
		}

		/// <summary>
		/// ConvertToPlcAddress
		/// </summary>
		public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			string t = symbol.Trim().ToUpper();

			if ( !t.StartsWith(this.DeviceSymbol) )
				return false;

			if ( length <= 0 )
				return false;
			if ( length > 1 && !this.SupportArray )
				return false;

			t = t.Substring(this.DeviceSymbol.Length);
			// Only plain decimal digits are accepted here whatever AddressFormat is, so text with
			// a "." never parses.
			if ( !NumericConvert.IsNumeric(t, NumericConvert.NumericType.Decimal) )
				return false;
			
			PlcAddress addr = new PlcAddress(this.DeviceID, 0, 0, 0, length);
			addr.DataType = type;
			addr.Address = Convert.ToInt32(t);
			addr.SubAddress = SubAddress_Min;
			// Validity is decided by formatting the candidate, which runs the full range check.
			if (ConvertToString(addr) == "")
				return false;

			output = addr;
			return true;
		}

		/// <summary>
		/// GetNextElement
		/// </summary>
		public override PlcAddress GetNextElement(PlcAddress address)
		{
			if ( !CheckMemoryDevice(address) )
				return PlcAddress.Empty;

			int t = 0;
			PlcAddress temp = address;
			// Bit and Byte types leave the step at 0, returning the same address. The switch reads
			// the unmasked DataType.
			switch(address.DataType)
			{
				case (int)DataTypes.Word:
				case (int)DataTypes.Int:
					t = address.Length * 16;
					break;
				case (int)DataTypes.DWord:
				case (int)DataTypes.Long:
				case (int)DataTypes.Float:
					t = address.Length * 32;
					break;
			}
			
			t = t / this.NumberOfBits;
			temp.Address = temp.Address + t;

			// When the next element falls outside the device, the input address is returned
			// unchanged.
			if (!CheckMemoryDevice(temp))
				return address;
			return temp;
		}
		#endregion
	}
}
