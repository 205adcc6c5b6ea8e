/*
 * A language entry whose ToString returns LangName, so lists display it directly.
 */
namespace Vallera.AnalyseRPFile.Define
{
	public class LanguageStructure
	{
		public int ID = 0;
		public string LangCode = null;
		public string LangName = null;

		public override string ToString()
		{
			return LangName;
		}
	}
}
