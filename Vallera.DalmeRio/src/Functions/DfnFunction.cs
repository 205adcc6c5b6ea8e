namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Function IDs that callers name, and the save version from which function records no
	/// longer carry the old boolean after the version.
	/// </summary>
	public class DfnFunction
	{
		private DfnFunction()
		{
		}

		public const int Function_ToggleOpr = 4;
		public const int Function_ReturnPrvScreen = 6;
		public const int Function_SetLanguage = 11;
		public const int Func_Show_Calculator = 32;

		/// <summary>
		/// Save version of the current layout; older records hold one extra boolean.
		/// </summary>
		public const int Project_Infinity = 3000;
	}
}
