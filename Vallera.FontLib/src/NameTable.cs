/*
 * Parses a font's name table into records and decodes each record's string bytes according to its
 * platform and encoding. LoadFromFile reads the record headers in order, jumping to each string
 * and back. GetText then returns the texts of all records that have a given name ID.
 */
using System;
using System.Collections;
using System.Text;

namespace Vallera.FontLib
{
	/// <summary>
	/// Summary description for NameTable.
	/// </summary>
	public class NameTable : BaseTable
	{
		public int Format = 0;
		public int NumberOfNameRecord = 0;
		public int StringOffset = 0;
		private System.Collections.ArrayList _records = new System.Collections.ArrayList();

		class NameRecord
		{
			public int PlatformID = 0;
			public int EncodingID = 0;
			public int LanguageID = 0;
			public int NameID = 0;
			public int Length = 0;
			public int Offset = 0;
			public string Text = "";

			public void LoadFromFile(BigEndianBinaryReader reader)
			{
				PlatformID = reader.ReadUInt16();
				EncodingID = reader.ReadUInt16();
				LanguageID = reader.ReadUInt16();
				NameID = reader.ReadUInt16();
				Length = reader.ReadUInt16();
				Offset = reader.ReadUInt16();
			}
		}


		public NameTable()
		{
		}

		/// <summary>
		/// GetText Ê≠§ÂáΩÊï∏ÁáÿÂèñÂá∫ÂåÖÂê´Êúâ nameID ÁöÑÊñáÂ≠ó
		/// </summary>
		public string[] GetText(int id)
		{
			ArrayList arr = new ArrayList();
			foreach( NameRecord name in _records )
			{
				if( name.NameID == id )
				{
					arr.Add(name.Text);
				}
			}
			// Several records can share an ID, for example one per platform or language, so the
			// array may hold more than one entry, or none at all.
			return (string[])arr.ToArray(typeof(string));
		}

		public override void LoadFromFile(BigEndianBinaryReader reader)
		{
			// String offsets are relative to the table start: with the table at 1000, StringOffset
			// 78 and a record Offset of 10, the string is read at 1088.
			long currentStreamPos = reader.BaseStream.Position;

			Format = reader.ReadUInt16();
			NumberOfNameRecord = reader.ReadUInt16();
			StringOffset = reader.ReadUInt16();

			// Âà ÊâÄÊúâÂ≠óÂûãË≥áË®ä
			for(int i = 0; i < NumberOfNameRecord; i++)
			{
				NameRecord nameRecord = new NameRecord();
				nameRecord.LoadFromFile(reader);

				long curPos = reader.BaseStream.Position;
				reader.BaseStream.Seek(currentStreamPos + StringOffset + nameRecord.Offset, System.IO.SeekOrigin.Begin);
				byte[] dataArr = reader.ReadBytes(nameRecord.Length);
			
				nameRecord.Text = GetString(nameRecord.PlatformID, nameRecord.EncodingID, nameRecord.LanguageID, dataArr);
				// Going back to the saved position puts the reader on the next record header.
				reader.BaseStream.Seek(curPos, System.IO.SeekOrigin.Begin);
				_records.Add(nameRecord);
			}

		}

		/// <summary>
		/// Platform 0, and platform 3 with encoding 0 or 1, decode as UTF-16 big-endian, and
		/// platform 1 decodes as ASCII. Anything else returns an empty string after a console
		/// message.
		/// </summary>
		private string GetString(int platformID, int encodingID, int languageID, byte[] bytes)
		{
			string name = "";

			// 0 unicode √®¬?≈Ω√?
            if( platformID == 0 )
			{
				name = System.Text.Encoding.BigEndianUnicode.GetString(bytes);
			}        
            // 1 Macintosh √®¬?≈Ω√??
			else if( platformID == 1 )
			{
				name = System.Text.Encoding.ASCII.GetString(bytes);
			}
            // 3 Microsoft √®¬?≈Ω√??
			else if( platformID == 3 )
			{
				if( encodingID == 1 || encodingID == 0 )
				{
					name = System.Text.Encoding.BigEndianUnicode.GetString(bytes);
				}
				else
				{
					Console.WriteLine("EncodingID 無法辦識！");					
				}
			}

			else
			{
				Console.WriteLine("PlatformID 無法辦識！");	
			}

			return name;

		}

	}
}
