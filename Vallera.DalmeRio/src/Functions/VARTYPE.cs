namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Type codes of variables (Variable.Type), as the variable editor lists them.
	/// </summary>
	public class VARTYPE
	{
		private VARTYPE()
		{
		}

		public const int BOOL = 1;
		public const int BYTE = 2;
		public const int CHAR = 130;
		public const int WORD = 3;
		/// <summary>16-bit signed.</summary>
		public const int SHORT = 131;
		public const int DWORD = 4;
		/// <summary>32-bit signed.</summary>
		public const int INT = 132;
		/// <summary>64-bit signed; no controller in this tree reports it.</summary>
		public const int LONG = 134;
		public const int FLOAT = 133;
		public const int STRING = 15;
	}
}
