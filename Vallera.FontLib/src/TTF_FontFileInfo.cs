using System.Collections;

namespace Vallera.FontLib
{
	/// <summary>
	/// Summary description for TTF_FontFileInfo.
	/// </summary>
	public class TTF_FontFileInfo
	{
		public TTF_FontInfo[] Fonts
		{
			get{ return (TTF_FontInfo[]) _fonts.ToArray(typeof(TTF_FontInfo)); }
		}

		/// <summary>
		/// √?‚Ä¢Ω?ñ√???¬ˆx√ˇ 
		/// </summary>
		private ArrayList _fonts = new ArrayList();

		/// <summary>
		/// √?‚Ñ¢Ø√¶Àú?Ä√ªË?Ωx?§¬¬?®Ôø?Æx√?†Á?∑√?
		/// </summary>
		public string Path = "";

		/// <summary>
		/// Constructor
		/// </summary>
		public TTF_FontFileInfo()
		{
		}

		/// <summary>
		/// LoadFromFile ???Ö∞¬????ùô?Æx?ûˆ¬, √¶?„ÇÉx?«§¬Ωx?Å¬??? ï?ápx√à?Ü√?, √?‚Ñ¢?å«¬ª√?® Hashtable Tag->FontInfo
		/// </summary>
		/// <param name="name">ÊåáÊòé Font ÂêçÁ®±</param>
		public void LoadFromFile(string name)
		{
			// The stream is closed only on success, so a parse exception skips Close.
			System.IO.FileStream fs = new System.IO.FileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			BigEndianBinaryReader binaryReader = new BigEndianBinaryReader(fs);

			// ???Ä∫√?™x OffsetTable ̃ß?®x√??Ö∞¬?
			TTF_FontInfo info = new TTF_FontInfo();
			// A single TTF file holds exactly one font, read from offset 0.
			info.LoadFromFile(binaryReader);
			_fonts.Add(info);

			fs.Close();
		}
	}
}
