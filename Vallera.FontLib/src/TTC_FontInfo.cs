using System.Collections;

namespace Vallera.FontLib
{
	/// <summary>
	/// TTC_FontInfo ÊèèËø∞Ê≠§ font ÁöÑÊâÄÊúâË≥áË®ä
	/// </summary>
	public class TTC_FontInfo
	{
		/// <summary>
		/// ÊèèËø∞ÊêçÁ®±Ë≥áË®äÁöÑË°®Ê†º
		/// </summary>
		public TTC_OffsetTable OffsetTable = new TTC_OffsetTable();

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
			// Unlike TTF_FontInfo, this returns only name ID 4 entries.
			get
			{
				if( TableDirectorys.ContainsKey("name") )
				{
					TableDirectory dir = (TableDirectory) TableDirectorys["name"];
					return ((NameTable)dir.TableData).GetText(4);
				}
				return new string[0];
			}
		}


		public TTC_FontInfo(){}

		/// <summary>
		/// LoadFromFile 
		/// </summary>
		public void LoadFromFile(BigEndianBinaryReader reader)
		{
			// ---Ëß£ÊûêÁâàÊú¨Ë°®Ê†º
			OffsetTable.LoadFromFile(reader);

			//--- ÊäìÂèñÊâÄÊúâË°®Ê†ºÁöÑÂÖßÂÆπ
			for(long i = 0; i < OffsetTable.NumberOfTable; i++)
			{
				TableDirectory dir = new TableDirectory();
				dir.LoadFromFile(reader);
				dir.TableData = TableFactory.CreateTable(dir.Tag);
				
				// ----Âä†ÂÖ• Hashtable ‰∏≠
				TableDirectorys.Add(dir.Tag, dir);
			}

			// ---ËÆÄÂèñÊâÄÊúâË°®Ê†º‰∏≠ÁöÑÂÖßÂÆπ
			foreach(TableDirectory dir in TableDirectorys.Values)
			{
				if( dir.TableData != null )
				{
					// The reader is shared with TTC_FontFileInfo; its position after this call is
					// left at the end of the last table read.
					reader.BaseStream.Seek(dir.Offset, System.IO.SeekOrigin.Begin);
					dir.TableData.LoadFromFile(reader);	
				}
			}
		}
	}
}
