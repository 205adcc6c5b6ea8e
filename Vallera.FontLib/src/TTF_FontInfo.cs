/*
 * Reads one font: its header, then every table directory entry, then the content of each table
 * that has a parser. FontNames reads from the parsed name table.
 */
using System.Collections;

namespace Vallera.FontLib
{
	/// <summary>
	/// TTF_FontInfo ÊèèËø∞Ê≠§ font ÁöÑÊâÄÊúâË≥áË®ä
	/// </summary>
	public class TTF_FontInfo
	{
		/// <summary>
		/// ÊèèËø∞ÊêçÁ®±Ë≥áË®äÁöÑË°®Ê†º
		/// </summary>
		public TTF_Header Header = new TTF_Header();

		/// <summary>
		/// Table ÁöÑ Tag (key)Ôºå
		/// ËàáË®å‰ΩçÊ†º (value, TableDirectory)
		/// </summary>
		public Hashtable TableDirectorys = new Hashtable();

		/// <summary>
		/// FontNames ÁÇ∫Ê≠§Â≠óÂûãÊâÄ‰ΩøÁî®ÁöÑÊâÄÊúâÂ≠óÂûãÂÖßÂÆπ
		/// </summary>
		public string[] FontNames
		{
			get
			{
				if( TableDirectorys.ContainsKey("name") )
				{
					ArrayList fontNameArr = new ArrayList();
					TableDirectory dir = (TableDirectory) TableDirectorys["name"];
					// Name ID 1 entries come before name ID 4 entries, and duplicates are kept.
					fontNameArr.AddRange(((NameTable)dir.TableData).GetText(1));
					fontNameArr.AddRange(((NameTable)dir.TableData).GetText(4));
					return (string[]) fontNameArr.ToArray(typeof(string));
				}
				return new string[0];
			}
		}

		/// <summary>
		/// The reader must sit at the font's header, because the directory entries follow it
		/// directly.
		/// </summary>
		public void LoadFromFile(BigEndianBinaryReader reader)
		{
			// ---Ëß£ÊûêÁâàÊú¨Ë°®Ê†º
			Header.LoadFromFile(reader);

			//--- ÊäìÂèñÊâÄÊúâË°®Ê†ºÁöÑÂÖßÂÆπ
			for(uint i = 0; i < Header.NumberOfTables; i++)
			{
				TableDirectory dir = new TableDirectory();
				dir.LoadFromFile(reader);
				// Tags without a parser get null, and the second loop skips them. A repeated tag
				// makes Hashtable.Add throw.
				dir.TableData = TableFactory.CreateTable(dir.Tag);
				
				// ----Âä†ÂÖ• Hashtable ‰∏≠
				TableDirectorys.Add(dir.Tag, dir);
			}

			// ---ËÆÄÂèñÊâÄÊúâË°®Ê†º‰∏≠ÁöÑÂÖßÂÆπ
			foreach(TableDirectory dir in TableDirectorys.Values)
			{
				if( dir.TableData != null )
				{
					// Offsets count from the start of the file, so all directory entries are read
					// before any seek moves the stream.
					reader.BaseStream.Seek(dir.Offset, System.IO.SeekOrigin.Begin);
					dir.TableData.LoadFromFile(reader);	
				}
			}

		}

	}
}
