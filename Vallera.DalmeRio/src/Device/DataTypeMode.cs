using System;

namespace Vallera.DalmeRio.Device
{
	/// <summary>
	/// Data type codes of PLC addresses (the same codes as CommunicationTask.DataType and
	/// AbstractController); 0x80 marks the signed variant.
	/// </summary>
	public enum DataTypeMode
	{
		BIT = 1,
		BYTE = 2,
		CHAR = 130,
		WORD = 3,
		INT = 131,
		DWORD = 4,
		LONG = 132,
		FLOAT = 133,
		STRING = 15
	}
}
