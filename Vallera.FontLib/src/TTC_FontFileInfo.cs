using System.Collections;

namespace Vallera.FontLib
{
	/// <summary>
	/// TTC_FontInfo br√¶?ÀÜ√¶Àú?ll tag ?Ç¨?§¬¬?Ωx?Å¬? font ??????¬? ?„ÇÉx?«§¬Ωz? 
	/// </summary>
	public class TTC_FontFileInfo
	{
		/// <summary>
		/// Fonts ?§¬¬?®Ôø?Æx√?‚Ñ¢¬Ωfont ????????«?Â,™x√?Ä¬? List
		/// </summary>
		public TTC_FontInfo[] Fonts
		{
			get{ return (TTC_FontInfo[]) _fonts.ToArray(typeof(TTC_FontInfo)); }
		}
		
		/// <summary>
		/// Header ?„ÇÉx?«§¬Ωx?Å¬? Header
		/// </summary>
		public TTC_Header Header = new TTC_Header();

		/// <summary>
		/// ?Ç¨??/®x???¬?Üx?Å¬? arrayList
		/// </summary>
		private ArrayList _fonts = new ArrayList();

		/// <summary>
		/// Path √?®√¶Àú?Oft?Å¬? ?Ä∫√?‚Ä¢Ω?ñ√???¬??
		/// </summary>
		public string Path = "";

		/// <summary>
		/// Constructor
		/// </summary>
		public TTC_FontFileInfo()
		{
		}

		/// <summary>
		/// LoadFromFile ???Ö∞¬????ùô?Æx?ûˆ¬, ?§¬¬?®Ôø?Æx√??™Ω?ô?˜?ˆ∏¬ü?ñì?ñ‰?? ?¶∆ì√é Hastable ¬ª√?®(Key, Value)
		/// Key : Tag (tag ?de¬ª√?of ?§¬¬?®Ôø?Æx√?of ?ùô?Æx?ûˆ¬?? ï?ápx√à?Ü√?, Value : Tag ?de¬?
		/// </summary>
		/// <param name="name">ÊåáÊòé Font ÂêçÁ®±</param>
		public void LoadFromFile(string name)
		{
			// The stream is closed only on the normal path, so an exception while parsing leaves
			// the file handle open.
			System.IO.FileStream fs = new System.IO.FileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			BigEndianBinaryReader binaryReader = new BigEndianBinaryReader(fs);

			// ?ãÅÔø?Æx√??Ç¨?®x?§∫√??ùô?Æx?ûˆ˜?? ï?ápx√à?Ü√?
			Header.LoadFromFile(binaryReader);

			// ???Ä∫√?™x OffsetTable ̃ß?®x√??Ö∞¬?
			for(int i = 0; i < Header.NumberOfFonts; i++)
			{
				// Each offset in the collection header is absolute, pointing at that member font's
				// offset table.
				fs.Seek(Header.FontOffsetTable[i], System.IO.SeekOrigin.Begin);

				TTC_FontInfo info = new TTC_FontInfo();
				// All member fonts share one stream, and each parse seeks to absolute table
				// offsets.
				info.LoadFromFile(binaryReader);
				_fonts.Add(info);
			}

			fs.Close();
		}

	}
}
