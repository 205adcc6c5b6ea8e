/*
 * Maps one PLC memory area between address text and PlcAddress values. ConvertToString and
 * ConvertToPlcAddress convert in each direction using the area's address formats, and
 * GetNextElement steps to the following element. All three rely on CheckMemoryDevice, which tests
 * an address against the area's settings from AbstractMemoryDevice.
 */
using Vallera.DalmeRio;
using System;

namespace Vallera.DalmeRio.Device.MqttProtocol
{
	public class MemoryDevice : AbstractMemoryDevice
	{
		public MemoryDevice()
			: base()
		{
		}

		/// <summary>
		/// Gives an empty string for an invalid address or an unknown format; with symbol D and
		/// decimal formats, address 12 bit 3 of type 1 yields D12.3.
		/// </summary>
		public override string ConvertToString(PlcAddress address)
		{
			if (CheckMemoryDevice(address) == false)
				return "";

			string sOutput = base.DeviceSymbol;

			switch (base.AddressFormat)
			{
				case AddressFormats.Decimal:
					sOutput += address.Address.ToString();
					break;
				case AddressFormats.Octal:
					sOutput += NumericConvert.ToOctal(Convert.ToUInt32(address.Address));
					break;
				case AddressFormats.Hexadecimal:
					sOutput += address.Address.ToString("X");
					break;
				default:
					return "";
			}

			if (address.DataType == 1)
			{
				sOutput += ".";
				switch (base.SubAddressFormat)
				{
					case AddressFormats.Decimal:
						sOutput += address.SubAddress.ToString();
						break;
					case AddressFormats.Octal:
						sOutput += NumericConvert.ToOctal(Convert.ToUInt32(address.SubAddress));
						break;
					case AddressFormats.Hexadecimal:
						sOutput += address.SubAddress.ToString("X");
						break;
					default:
						return "";
				}
			}

			return sOutput;
		}

		/// <summary>
		/// Rejects another area's ID, a length below 1, arrays where the area has none, bit arrays,
		/// unsupported types and a start outside Address_Min..Address_Max.
		/// </summary>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			if (address.DeviceID != base.DeviceID) return false;
			if (address.Length <= 0) return false;
			if (address.Length > 1 && base.SupportArray == false) return false;
			if (address.Length > 1 && address.DataType == 1) return false;

			bool bChecked = false;
			foreach (int i in base.SupportDataType)
			{
				if (address.DataType == i)
				{
					bChecked = true;
					break;
				}
			}
			if (bChecked == false) return false;

			if (address.Address < base.Address_Min) return false;
			if (address.Address > base.Address_Max) return false;

			// Finds the offset of the last unit touched: bits spanned plus bit offset, minus one,
			// divided by the bits in one area unit. For type 4 with length 2 on a 16-bit area
			// (type 3), 63 / 16 = 3, so start 98 with Address_Max 100 fails.
			int count = 0;
			// The mask drops flag bits such as 128.
			switch (address.DataType & 0xF)
			{
				case 1:
					count = address.Length;
					break;
				case 2:
					count = 8 * address.Length;
					break;
				case 3:
					count = 16 * address.Length;
					break;
				case 4:
				case 5:
					count = 32 * address.Length;
					break;
			}
			if (base.HaveSubAddress) count += address.SubAddress;
			count -= 1;
			switch (base.DataType)
			{
				case 1:
					count /= 1;
					break;
				case 2:
					count /= 8;
					break;
				case 3:
					count /= 16;
					break;
				case 4:
				case 5:
					count /= 32;
					break;
			}

			if (address.Address + count > base.Address_Max) return false;

			// Only type 1 may carry a bit number, which must lie in 0..NumberOfBits-1; every other
			// type needs SubAddress 0.
			if (address.DataType == 1)
			{
				if (address.SubAddress < 0 || address.SubAddress >= base.NumberOfBits)
					return false;
			}
			else if (address.SubAddress != 0)
				return false;

			return true;
		}

		public override bool ConvertToPlcAddress(string symbol, int type, int length, ref PlcAddress output)
		{
			// The input is upper-cased before the prefix test, so only an upper-case DeviceSymbol
			// can match.
			string sSymbol = symbol.Trim().ToUpper();
			int iAddress = 0;
			int iSubAddress = 0;
			PlcAddress temp = new PlcAddress(base.DeviceID, 0, 0, 0, length);

			if (sSymbol.StartsWith(base.DeviceSymbol) == false)
				return false;

			if (temp.Length <= 0)
				return false;

			if (temp.Length > 1 && base.SupportArray == false)
				return false;

			sSymbol = sSymbol.Substring(base.DeviceSymbol.Length);

			// For type 1 the text after the first dot is the bit number; a leading or trailing dot
			// is rejected.
			if (type == 1)
			{
				int pos = sSymbol.IndexOf(".");
				if (pos <= 0 || pos >= sSymbol.Length - 1)
					return false;

				string bit = sSymbol.Substring(pos + 1, sSymbol.Length - pos - 1);
				switch (base.SubAddressFormat)
				{
					case AddressFormats.Decimal:
						if (NumericConvert.IsNumeric(bit, NumericConvert.NumericType.Decimal))
							iSubAddress = Convert.ToInt32(bit);
						else
							return false;
						break;
					case AddressFormats.Octal:
						if (NumericConvert.IsNumeric(bit, NumericConvert.NumericType.Octal))
							iSubAddress = Convert.ToInt32(bit, 8);
						else
							return false;
						break;
					case AddressFormats.Hexadecimal:
						if (NumericConvert.IsNumeric(bit, NumericConvert.NumericType.Hexadecimal))
							iSubAddress = Convert.ToInt32(bit, 16);
						else
							return false;
						break;
					default:
						return false;
				}
				sSymbol = sSymbol.Substring(0, pos);
			}

			switch (base.AddressFormat)
			{
				case AddressFormats.Decimal:
					if (NumericConvert.IsNumeric(sSymbol, NumericConvert.NumericType.Decimal))
						iAddress = Convert.ToInt32(sSymbol);
					else
						return false;
					break;
				case AddressFormats.Octal:
					if (NumericConvert.IsNumeric(sSymbol, NumericConvert.NumericType.Octal))
						iAddress = Convert.ToInt32(sSymbol, 8);
					else
						return false;
					break;
				case AddressFormats.Hexadecimal:
					if (NumericConvert.IsNumeric(sSymbol, NumericConvert.NumericType.Hexadecimal))
						iAddress = Convert.ToInt32(sSymbol, 16);
					else
						return false;
					break;
				default:
					return false;
			}

			temp.Address = iAddress;
			temp.DataType = type;
			temp.SubAddress = iSubAddress;
			// output is written only after every check passes.
			if (CheckMemoryDevice(temp) == false)
				return false;

			output.Address = temp.Address;
			output.DataType = temp.DataType;
			output.DeviceID = temp.DeviceID;
			output.SubAddress = temp.SubAddress;
			output.Length = temp.Length;
			return true;
		}
		/// <summary>
		/// Returns PlcAddress.Empty for invalid input, and returns the input itself when the next
		/// element would fail the checks, for example past Address_Max.
		/// </summary>
		public override PlcAddress GetNextElement(PlcAddress address)
		{
			if (CheckMemoryDevice(address) == false)
				return PlcAddress.Empty;

			int count = 0;
			PlcAddress result = address;

			switch (address.DataType)
			{
				case 1:
					count = address.Length;
					break;
				case 2:
				case 128 + 2:
					count = address.Length * 8;
					break;
				case 3:
				case 128 + 3:
					count = address.Length * 16;
					break;
				case 4:
				case 128 + 4:
				case 5:
				case 128 + 5:
					count = address.Length * 32;
					break;
			}
			// With 16 bits per unit, bit 10.15 of length 1 gives count 16 and result 11.0. For
			// type 1 the bit is replaced rather than added, because count already includes it.
			count += address.SubAddress;
			result.Address += count / base.NumberOfBits;
			result.SubAddress += count % base.NumberOfBits;
			if (address.DataType == 1)
				result.SubAddress = count % base.NumberOfBits;

			if (CheckMemoryDevice(result) == false)
				return address;

			return result;
		}
	}
}
