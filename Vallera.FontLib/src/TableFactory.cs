/*
 * Maps a table tag to a parser; only "name" gets one, and every other tag returns null.
 */
namespace Vallera.FontLib
{
	/// <summary>
	/// ÂêÑÁ®ÆË°®Ê†ºÁöÑÂª∫Á´ãÂ∑•Âª†
	/// </summary>
	public class TableFactory
	{
		public static BaseTable CreateTable(string tagID)
		{
			switch(tagID)
			{
				case "name":
					return new NameTable();
			}

			return null;
		}
	}
}
