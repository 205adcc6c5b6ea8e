/*
 * Validates and converts addresses for the register memory device, against limits such as
 * Address_Min, Address_Max, NumberOfBits, SupportArray and SupportDataType. CheckMemoryDevice
 * holds the rules, and ConvertToString, ConvertToPlcAddress and GetNextElement each run it before
 * producing a hex string, a parsed address or the following address.
 */
using System;
namespace Vallera.DalmeRio.Device.Dcl
{
	/// <summary>
	/// Summary description for Register_MemoryDevice.
	/// </summary>
	public class Register_MemoryDevice : AbstractMemoryDevice
	{
		public Register_MemoryDevice()
		{
		}

		#region Private methods
		/// <summary>
		/// Rejects any of these: another device, a length of zero or less, an array where arrays
		/// are unsupported, a bit array, an unlisted type code, a start outside the range, or a
		/// last register past Address_Max.
		/// </summary>
		private bool CheckMemoryDevice(PlcAddress address)
		{
			if (address.DeviceID != this.DeviceID) return false;
			if (address.Length <= 0) return false;
			if (address.Length > 1 && !SupportArray) return false;
			if (address.Length > 1 && address.DataType == Constant.DATA_BIT) return false;
			bool right = false;
			foreach (int i in SupportDataType)
			{
				if (address.DataType == i)
				{
					right = true;
					break;
				}
			}
			if (!right) return false;
			if (address.Address < Address_Min) return false;
			if (address.Address > Address_Max) return false;
			int sum = 0;
			switch (address.DataType & Constant.DATA_MASK)
			{
				case Constant.DATA_BIT:
					sum = address.Length;
					break;
				case Constant.DATA_BYTE:
					sum = address.Length * Constant.BIT_OF_BYTE;
					break;
				case Constant.DATA_WORD:
					sum = address.Length * Constant.BIT_OF_WORD;
					break;
				case Constant.DATA_DWORD:
				case Constant.DATA_FLOAT:
					sum = address.Length * Constant.BIT_OF_DOUBLE_WORD;
					break;
			}

			// Turns the bit span into the number of registers after the first: a span of exactly
			// NumberOfBits gives 0, and one bit more gives 1.
			sum = (sum - 1) / NumberOfBits;
			if (address.Address + sum > Address_Max) return false;

			return true;
		}
		#endregion

		#region Public methods
		public override string ConvertToString(PlcAddress address)
		{
			if (!CheckMemoryDevice(address)) return "";
			// Invalid addresses give an empty string; valid ones give upper-case hex with no
			// prefix.
			return Convert.ToString(address.Address,16).ToUpper();
		}

		public override bool ConvertToPlcAddress(string symbol,int type,int length,ref PlcAddress output)
		{
			string symbolText = symbol.Trim().ToUpper();
			int address = 0; 
			PlcAddress addr = new PlcAddress(DeviceID,0,0,0,length);
			if (addr.Length <= 0) return false;
			if (addr.Length > 1 && !SupportArray) return false;
			
			if (NumericConvert.IsNumeric(symbolText , NumericConvert.NumericType.Hexadecimal))
			{
				// The symbol is read as hex, so "1A" gives address 26.
				address = Convert.ToInt32(symbolText, 16);
			}
			else
			{
				return false;
			}

			addr.Address = address;
			addr.DataType = type;
			addr.SubAddress = 0;
			if (!CheckMemoryDevice(addr)) return false;

			// output is written only after every check has passed.
			output.Address = addr.Address;
			output.DataType = addr.DataType;
			output.DeviceID = addr.DeviceID;
			output.SubAddress = addr.SubAddress;
			output.Length = addr.Length;

			return true;
		}

		public override PlcAddress GetNextElement(PlcAddress address)
		{
			if (!CheckMemoryDevice(address)) return PlcAddress.Empty;
			int offset = 0;
			PlcAddress temp = address;

			switch (address.DataType)
			{
				case Constant.DATA_WORD:
				case 0x80 | Constant.DATA_WORD:
					offset = address.Length * Constant.BIT_OF_WORD;
					break;

				case Constant.DATA_DWORD:
				case 0x80 | Constant.DATA_DWORD:
				case 0x80 | Constant.DATA_FLOAT:
					offset = address.Length * Constant.BIT_OF_DOUBLE_WORD;
					break;
			}

			// Converts the bit length into a register step; types not listed leave the step at 0,
			// so the same address comes back.
			offset /= NumberOfBits;

			temp.Address = temp.Address + offset;

			// If the next element would fall outside the device, the original address is returned
			// rather than Empty.
			if (!CheckMemoryDevice(temp)) return address;
			return temp;
		}
		#endregion

		
	}
}
