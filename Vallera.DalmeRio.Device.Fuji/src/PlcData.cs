namespace Vallera.DalmeRio.Device.Fuji
{
	/// <summary>
	/// Data type codes of PlcAddress.DataType as this driver names them: the size in the low four
	/// bits, READ_ONLY the 0x80 flag of the signed and float codes (INT16 | READ_ONLY is Int, REAL |
	/// READ_ONLY is Float).
	/// </summary>
	internal class PlcData
	{
		public const int BIT = 0x01;
		public const int INT8 = 0x02;
		public const int INT16 = 0x03;
		public const int INT32 = 0x04;
		public const int REAL = 0x05;
		public const int STRING = 0x0F;
		public const int READ_ONLY = 0x80;
	}
}
