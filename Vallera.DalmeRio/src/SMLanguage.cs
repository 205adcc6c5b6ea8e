namespace Vallera.DalmeRio
{
	/// <summary>
	/// Constants of the compiled macro language: operand kinds, token kinds, tag kinds and
	/// comparison codes.
	/// </summary>
	public sealed class SMLanguage
	{
		private SMLanguage()
		{
		}

		/// <summary>
		/// Operand kind written as an int before each 12-byte operand; same numbering as
		/// ParameterType (the compilers also write these numbers as literals).
		/// </summary>
		public enum OPERTYPE
		{
			TOKEN_TYPE_TAG = (int)ParameterType.isTag,
			TOKEN_TYPE_VALUE = (int)ParameterType.isValue,
			TOKEN_TYPE_INSTRUCT_ADDRESS = (int)ParameterType.isAddress,
			TOKEN_TYPE_FLOATING = (int)ParameterType.isFloat
		}

		/// <summary>
		/// Token kind placed in the high byte of a condition code.
		/// </summary>
		public enum TOKENTYPE
		{
			TOKEN_TYPE_SINGLE_MARK = 1
		}

		/// <summary>
		/// Tag data type from the TagInfo Type column that bit operations (ON/OFF, BINV) accept.
		/// </summary>
		public enum TAGTYPE
		{
			TAG = (int)DataTypes.Bit
		}

		/// <summary>
		/// Comparison in the low byte of a condition code; 0 is kept free, since the compilers
		/// take a code of 0 as an unknown comparison.
		/// </summary>
		public enum CONDITION_TYPE
		{
			CONDITION_LT = 1,
			CONDITION_LE = 2,
			CONDITION_EQU = 3,
			CONDITION_GE = 4,
			CONDITION_GT = 5,
			CONDITION_NOT_EQUAL = 6
		}
	}
}
