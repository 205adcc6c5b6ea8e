/*
 * Bit-addressed (relay) memory device. Devices with a sub-address treat each address as a word and
 * the sub-address as the bit in it. Multi-bit values must start at bit 0, or on devices without
 * one, at an aligned address. CheckMemoryDevice measures how far a value reaches and rejects it
 * past Address_Max. ConvertToString and ConvertToPlcAddress translate between the symbol text form
 * and addresses and both rely on that check. GetNextElement moves past one value with carry from
 * bit to word.
 */
using System;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Device.OEMax
{
	/// <summary>
	/// Relay_MemoryDevice
	/// </summary>
	public class Relay_MemoryDevice : AbstractMemoryDevice
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Relay_MemoryDevice()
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
			if(!dataTypeSupported)
				return false;

			if (address.Address < this.Address_Min)
				return false;
			if (address.Address > this.Address_Max)
				return false;

			int NumberOfBits_Offset = 0;
			// Unlike the register device, this switch uses the full DataType, and any type not
			// listed is rejected.
			switch(address.DataType)
			{
				case (int)DataTypes.Bit:
					NumberOfBits_Offset = address.Length;
					break;
				case (int)DataTypes.Byte:
				case 0x82://DataTypeExt_Bit:
					NumberOfBits_Offset = address.Length * 8;
					break;
				case (int)DataTypes.Word:
				case (int)DataTypes.Int:
					NumberOfBits_Offset = address.Length * 16;
					break;
				case (int)DataTypes.DWord:
				case (int)DataTypes.Long:
				case (int)DataTypes.Float:
					NumberOfBits_Offset = address.Length * 32;
					break;
				default:
					return false;
			}

			// Turns the bit count into the index of the last bit. With a sub-address it becomes a
			// word offset, for example a Bit at sub 15 on 16-bit words gives 15 / 16 = 0, and
			// DWord at sub 0 gives 31 / 16 = 1. Without one it stays in addresses: a Word needs
			// Address + 15 within range.
			NumberOfBits_Offset--;
			if (this.HaveSubAddress)
			{
				if (address.SubAddress < this.SubAddress_Min || address.SubAddress > this.SubAddress_Max)
					return false;

				NumberOfBits_Offset += address.SubAddress;
				NumberOfBits_Offset /= this.NumberOfBits;
			}

			if (address.Address + NumberOfBits_Offset > this.Address_Max)
				return false;

			// Non-bit values must begin on a word boundary: sub-address 0, or, without
			// sub-addresses, an offset from Address_Min that is a multiple of Alignment; with
			// Alignment 16 and minimum 0, 32 passes and 33 fails.
			if ((address.DataType & 0x0F) > 0x01)	// _DataType != Bit
			{
				if (this.HaveSubAddress)
				{
					if (address.SubAddress != 0)
						return false;
				}
				else
				{
					if ((address.Address - this.Address_Min) % this.Alignment != 0)
						return false;
				}
			}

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

			// Only Bit addresses show the bit part, since other types are forced to sub-address 0.
			if (this.HaveSubAddress && address.DataType == (int)DataTypes.Bit)
			{
				output += "." + address.SubAddress.ToString();
			}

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

			string addressText = null;
			string subAddressText = null;
			bool main = true;
            // Splits at the first "."; any later dots become part of the sub-address text and make
            // it non-numeric.
            foreach (char c in t)
			{
				if (main)
				{
					if (c != '.')
						addressText += Convert.ToString(c);
					else
						main = false;
				}
				else
					subAddressText += Convert.ToString(c);
			}

			// Only decimal notation is parsed; other formats reject the text.
			switch(this.AddressFormat)
			{
				case AddressFormats.Decimal:
					if (!NumericConvert.IsNumeric(addressText, NumericConvert.NumericType.Decimal))
						return false;
					break;
				default:
					return false;
			}

			if (this.HaveSubAddress && type == (int)DataTypes.Bit)
			{
				switch(this.SubAddressFormat)
				{
					case AddressFormats.Decimal:
						if (!NumericConvert.IsNumeric(subAddressText, NumericConvert.NumericType.Decimal))
							return false;
						break;
					default:
						return false;

				}
			}
			else
			{
				if (subAddressText != null)	// exist sub address
					return false;
			}


			PlcAddress addr = new PlcAddress(this.DeviceID, 0, 0, 0, length);
			addr.Address = Convert.ToInt32(addressText);
			// Convert.ToInt32 of a null string gives 0, so a missing sub-address becomes bit 0.
			addr.SubAddress = Convert.ToInt32(subAddressText);
			addr.DataType = type;

			if (!CheckMemoryDevice(addr))
				return false;

			// Only these five fields are written into output.
			output.DataType = addr.DataType;
			output.DeviceID = addr.DeviceID;
			output.Address = addr.Address;
			output.SubAddress = addr.SubAddress;
			output.Length = addr.Length;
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
			switch(address.DataType)
			{
				case (int)DataTypes.Bit:
					t = address.Length;
					break;
				case (int)DataTypes.Word:
				case (int)DataTypes.Int:
					t = address.Length * 16;
					break;
				case (int)DataTypes.DWord:
				case (int)DataTypes.Long:
				case (int)DataTypes.Float:
					t = address.Length * 32;
					break;
				case (int)DataTypes.Byte:
				default:
					break;
			}

			// Counts from the current bit, then carries. Example: Bit with length 1 at sub 15 on
			// 16-bit words gives 16, moving to the next address at sub 0.
			if (this.HaveSubAddress)
			{
				t += address.SubAddress;
			}

			temp.Address = temp.Address + t / this.NumberOfBits;
			temp.SubAddress = t % this.NumberOfBits;

			// An input that fails the check gives PlcAddress.Empty, but a next element past the
			// device gives back the input unchanged.
			if (!CheckMemoryDevice(temp))
				return address;
			return temp;
		}
		#endregion
	}
}
