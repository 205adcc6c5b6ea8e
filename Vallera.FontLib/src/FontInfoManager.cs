/*
 * Scans the Windows Fonts folder, parses each .ttc and .ttf file, and maps every font name found
 * in it to that file's path. Initial must run before GetFontFile or GetFontNames return anything.
 * The parsed file objects are kept in two lists, but lookups use only the name table. Names stay
 * in that table across repeated Initial calls, since Initial clears only the two lists.
 */
using System;
using System.Collections;

namespace Vallera.FontLib
{
	public class FontInfoManager
	{
		/// <summary>
		/// List ?êÑÁ?ãÈ??ÔøΩÔºåÂ???TTC_FontFileInfo
		/// </summary>
		private ArrayList _ttc = new ArrayList();
		
		/// <summary>
		/// List ?êÑÁ?ãÈ??ÔøΩÔºåÂ???TTF_FontFileInfo
		/// </summary>
		private ArrayList _ttf = new ArrayList();
		
		/// <summary>
		/// Hashtable Â≠òÂ???PName(key) - Path(Value) ?áÈ?
		/// </summary>
		private Hashtable _fontNameTable = new Hashtable();
		
		/// <summary>
		/// Constructor
		/// </summary>
		public FontInfoManager()
		{
		}

		/// <summary>
		/// ÂèñÂæóÁâπÂÆö Font ?êÂ?ç‰ΩøÁî®Ë?áÊ??∫ÊáâÊ™îÔ??
		/// </summary>
		/// <param name="fontName">ÊåáÊòé Font ?çÁ®±</param>
		public string GetFontFile(string fontName)
		{
			// Lookup is case-sensitive, and an unknown name yields null rather than an exception.
			if( _fontNameTable.ContainsKey(fontName) )
			{
				return (string) _fontNameTable[fontName];
			}

			return null;
		}

		/// <summary>
		/// GetFontNames ?üÂ?∫Á?ãÂ≠òÂ???Font (name) ?çÁ§∫
		/// </summary>
		public string[] GetFontNames
		{
			get
			{
				// Key order follows the Hashtable, not the scan order.
				string[] arr = new string[_fontNameTable.Keys.Count];
				_fontNameTable.Keys.CopyTo(arr,0);
				return arr;
			}
		}
		
		/// <summary>
		/// Initial ?£ÂãïÁ®ãÂ?è (è«∑Â??ö‰?º‰??Ç‰?eorÂè?Â?•Ê™îÊ°?
		/// </summary>
		public void Initial()
		{
			_ttc.Clear();
			_ttf.Clear();

			// The folder path is the windir environment variable plus "\Fonts", and extensions are
			// compared in lower case.
			string[] files = System.IO.Directory.GetFiles(Environment.GetEnvironmentVariable("windir") +"\\Fonts");

			foreach( string file in files )
			{
				string ext = System.IO.Path.GetExtension(file).ToLower();

				// A file that throws while loading is skipped and the scan continues with the next
				// one.
				try
				{				
					if( ext == ".ttc" )
					{
						// ?çÂ?®Áê¥?´Tc
						TTC_FontFileInfo info = new TTC_FontFileInfo();
						info.Path = file;
						info.LoadFromFile(file);
						
						// Ë®≠‰?ömHashtable
						foreach( TTC_FontInfo tinfo in info.Fonts )
						{
							foreach( string fontName in tinfo.FontNames )
							{
								// When two files share a name, the first file scanned keeps it.
								if( _fontNameTable.ContainsKey(fontName) == false)
								{
                                    _fontNameTable.Add(fontName, file);
								}
							}
						}

						_ttc.Add(info);
					}
					else if( ext == ".ttf" )
					{
						// ?çÂ?®Áê¥?´Tf
						TTF_FontFileInfo info = new TTF_FontFileInfo();
						info.Path = file;
						info.LoadFromFile(file);
						
						// Ë®≠‰?ömHashtable
						foreach( TTF_FontInfo tinfo in info.Fonts )
						{
							foreach( string fontName in tinfo.FontNames )
							{
								if( _fontNameTable.ContainsKey(fontName) == false)
								{
									_fontNameTable.Add(fontName, file);
								}
							}
						}

						_ttf.Add(info);
					}
				}
				catch
				{
				}
			}
		}
	}
}
