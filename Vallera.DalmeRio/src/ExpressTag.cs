namespace Vallera.DalmeRio
{
	/// <summary>
	/// Condition codes of a comparison; the same values Cmp_IF builds from SMLanguage, so IF and
	/// ELSEIF records encode a comparison alike.
	/// </summary>
	public enum ExpressTag
	{
		Condition_SmaThan = ( (int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK << 8 ) + (int)SMLanguage.CONDITION_TYPE.CONDITION_LT,
		Condition_SmaOrE = ( (int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK << 8 ) + (int)SMLanguage.CONDITION_TYPE.CONDITION_LE,
		Condition_Equal = ( (int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK << 8 ) + (int)SMLanguage.CONDITION_TYPE.CONDITION_EQU,
		Condition_LarOrE = ( (int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK << 8 ) + (int)SMLanguage.CONDITION_TYPE.CONDITION_GE,
		Condition_LarThan = ( (int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK << 8 ) + (int)SMLanguage.CONDITION_TYPE.CONDITION_GT,
		Condition_NotEqual = ( (int)SMLanguage.TOKENTYPE.TOKEN_TYPE_SINGLE_MARK << 8 ) + (int)SMLanguage.CONDITION_TYPE.CONDITION_NOT_EQUAL
	}
}
