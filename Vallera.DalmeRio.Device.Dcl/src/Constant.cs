namespace Vallera.DalmeRio.Device.Dcl
{
	/// <summary>
	/// Data type codes as the low four bits of PlcAddress.DataType (0x80 marks the signed or float
	/// variant, e.g. 0x85 is float) and the bit widths that go with them.
	/// </summary>
	internal class Constant
	{
		public const int DATA_MASK = 0x0F;
		public const int DATA_BIT = 1;
		public const int DATA_BYTE = 2;
		public const int DATA_WORD = 3;
		public const int DATA_DWORD = 4;
		public const int DATA_FLOAT = 5;

		public const int BIT_OF_BYTE = 8;
		public const int BIT_OF_WORD = 16;
		public const int BIT_OF_DOUBLE_WORD = 32;
	}
}
