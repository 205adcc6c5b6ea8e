/*
 * Reads and writes the panel's binary files. The variable file yields a table from variable ID to
 * data type, which the recipe list file needs for its element types. Record files are then read
 * and written with each element's type deciding the value format. Each of the four public static
 * methods closes the stream it is given.
 */
using System;
using System.IO;
using System.Collections;
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	public class DATFileProcess
	{
		public DATFileProcess()
		{
		}

		/// <summary>
		/// Every known type takes four bytes. Any other code returns null without reading, so the
		/// stream position does not move.
		/// </summary>
		private static object VariableReader(BinaryReader reader,DataTypes DataType)
		{
			switch(DataType)
			{
				case DataTypes.Bit:
				case DataTypes.Byte:
				case DataTypes.Word:
				case DataTypes.DWord:
					return reader.ReadUInt32() ;
				case DataTypes.Char:
				case DataTypes.Int:
				case DataTypes.Long:
					return reader.ReadInt32();
				case DataTypes.Float:
					return reader.ReadSingle();
				default:
					return null;
			}
		}


		/// <summary>
		/// Drops every point and parses the rest, so "0.05" gives 5; non-numeric text makes
		/// Convert.ToDecimal throw FormatException.
		/// </summary>
		private static decimal RemoveFractional(string Value)
		{
			string[] strValue = Value.Split('.');
			Value = null;
			foreach(string part in strValue)
			{
				Value += part;
			}
			return Convert.ToDecimal(Value);
		}

		/// <summary>
		/// Clamps to the type's range and always writes four bytes: Bit becomes 0 or 1, Byte 300
		/// becomes 255, Int 40000 becomes 32767. The casts drop any fraction. A code not listed in
		/// its branch is not clamped, so a value outside the 32-bit range makes the cast throw
		/// OverflowException.
		/// </summary>
		private static void ContentWriter(BinaryWriter writer,int DataType,decimal value)
		{
			// Float (0x85) is written as a float before the signed/unsigned split on bit 0x80.
			if(DataType == (int)DataTypes.Float)
			{
				writer.Write(Convert.ToSingle(value));
				return;
			}
			if((DataType & 0x80) == 0)
			{
				switch((DataTypes)DataType)
				{
					case DataTypes.Bit:
						if(value == 0)
						{
							value = 0;
						}
						if(value != 0)
						{
							value = 1;
						}
						break;
					case DataTypes.Byte:
						if(value < 0)
						{
							value = 0;
						}
						if(value > Byte.MaxValue)
						{
							value = Byte.MaxValue;
						}
						break;
					case DataTypes.Word:
						if(value < 0)
						{
							value = 0;
						}
						if(value > UInt16.MaxValue)
						{
							value = UInt16.MaxValue;
						}
						break;
					case DataTypes.DWord:
						if(value < 0)
						{
							value = 0;
						}
						if(value > UInt32.MaxValue)
						{
							value = UInt32.MaxValue;
						}
						break;
				}
				writer.Write((UInt32)value);
			}
			else
			{
				switch((DataTypes)DataType)
				{
					case DataTypes.Char:
						if(value < SByte.MinValue)
						{
							value = SByte.MinValue;
						}
						if(value > SByte.MaxValue)
						{
							value = SByte.MaxValue;
						}
						break;
					case DataTypes.Int:
						if(value < Int16.MinValue)
						{
							value = Int16.MinValue;
						}
						if(value > Int16.MaxValue)
						{
							value = Int16.MaxValue;
						}
						break;
					case DataTypes.Long:
						if(value < Int32.MinValue)
						{
							value = Int32.MinValue;
						}
						if(value > Int32.MaxValue)
						{
							value = Int32.MaxValue;
						}
						break;
				}
				writer.Write((Int32)value);
			}
		}


		/// <summary>
		/// Reads the panel's Variable.dat (layouts 1000 to 1600) into a table of VariableStructure
		/// keyed by the variable ID that the recipe list file refers to.
		/// </summary>
		public static Hashtable LoadFromVariableFile(Stream stream)
		{
			BinaryReader reader = new BinaryReader(stream);
			Hashtable table = new Hashtable();
			// Version decides each entry's layout: before 1200 the Guid follows the length bytes,
			// from 1200 it follows the ID, and later versions add fields that are skipped.
			int version = reader.ReadInt32();
			int count = reader.ReadInt32();
			for(int i=0;i<count;i++)
			{
				VariableStructure variable = new VariableStructure();
				variable.ID = reader.ReadInt32();
				if(version < 1200)
				{
					reader.ReadBytes(16);	//connection
					reader.ReadBytes(8);
				}
				else
				{
					variable.Index = new Guid(reader.ReadBytes(16));
					reader.ReadBytes(8);
				}
				reader.ReadBytes(12);	//register, address, sub address
				variable.DataType = (DataTypes)reader.ReadInt32();
				reader.ReadBytes(8);	//length
				if(version < 1200)
				{
					variable.Index = new Guid(reader.ReadBytes(16));
				}
				if(version >= 1100)
				{
					StringProcess.ReaderString(reader);	//name
					StringProcess.ReaderString(reader);	//comment
					reader.ReadInt32();
				}
				if(version >= 1300)
				{
					reader.ReadBytes(20);	//cycle
				}
				if(version >= 1400)
				{
					StringProcess.ReaderString(reader);	//address text
					reader.ReadBytes(12);
				}
				if(version == 1500)
				{
					reader.ReadByte();
				}
				else if(version >= 1600)
				{
					reader.ReadInt32();
				}
				// A repeated ID replaces the earlier entry.
				table[variable.ID] = variable;
			}
			reader.Close();
			stream.Close();
			return table;
		}

		/// <summary>
		/// Stored block IDs are skipped and new Guids assigned, so Indexes differ on every load.
		/// Each element's variable ID must be in VarTable, since a missing one gives null and
		/// reading DataType then throws NullReferenceException.
		/// </summary>
		public static ListCollection LoadFromRecipeListFile(Stream stream,Hashtable VarTable)
		{
		
			BinaryReader reader = new BinaryReader(stream);
			ListCollection lists = new ListCollection();
			reader.ReadInt32(); //file length
			int listCount= reader.ReadInt32();
		
			for(int j=0;j<listCount;j++)
			{
				ListStructure list = new ListStructure();
				reader.ReadInt32();  //每一個Block讀取的大小
				reader.ReadBytes(16); //Block ID 1
				list.Index = Guid.NewGuid();
				list.Name = StringProcess.ReaderString(reader);
				int k = reader.ReadInt32();
				for(int l=0;l<k;l++)
				{
					StringProcess.ReaderString(reader);
				}

				list.RecordFileName = StringProcess.ReaderString(reader);
				reader.ReadInt32();
				reader.ReadInt32();

				k = reader.ReadInt32();
				for(int l=0;l<k;l++)
				{
					ElementStructure element = new ElementStructure();
					element.Index = Guid.NewGuid();

					element.ElementName = StringProcess.ReaderString(reader);

					int cnt,m;
					for(cnt = reader.ReadInt32(),m = 0; m < cnt ; m++)
					{
						StringProcess.ReaderString(reader);
					}

					VariableStructure variable = (VariableStructure)VarTable[reader.ReadInt32()];
					
					// TagIndex holds the data type code that later decides how record values are
					// read and written.
					element.TagIndex = (int)variable.DataType;
					element.DotPosition = reader.ReadInt32();

					// Three typed values and three integers are skipped; typed ones take four
					// bytes for known types and none otherwise.
					VariableReader(reader,(DataTypes)element.TagIndex);
					reader.ReadInt32();
					reader.ReadInt32();
					VariableReader(reader,(DataTypes)element.TagIndex);
					reader.ReadInt32();
					VariableReader(reader,(DataTypes)element.TagIndex);
					list.Element.Add(element);
				}
				lists.Add(list);
			}
			reader.Close();
			stream.Close();
			return lists;
		}

		/// <summary>
		/// Reads per record a name and one value per element, in element order and as that
		/// element's type. The elements must match the file or reading goes out of step.
		/// </summary>
		public static RecordCollection LoadFromRecordFile(Stream stream,ElementCollection element,ref int Version)
		{
			BinaryReader reader = new BinaryReader(stream);
			RecordCollection records = new RecordCollection();
			Version = reader.ReadInt32();
			int recordCount = reader.ReadInt32();
			for(int j=0;j<recordCount;j++)
			{
				RecordStructure record = new RecordStructure();
				record.Index = Guid.NewGuid();
				record.DataName = 
					StringProcess.ReaderString(reader);
				
				for(int k=0;k<element.Count;k++)
				{
					record.Values.Add(
						VariableReader(
						reader,
						(DataTypes)element[k].TagIndex));
				}
				records.Add(record);
			}
			reader.Close();
			stream.Close();
			return records;
		}

		/// <summary>
		/// Mirrors LoadFromRecordFile's layout: a null name is written as empty text, and values
		/// are taken from Values by position.
		/// </summary>
		public static void SaveToRecordFile(Stream stream,ListStructure list)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(list.RecordVersion);
			writer.Write(list.Record.Count);

			foreach(RecordStructure record in list.Record)
			{
				if(record.DataName != null)
				{	
					StringProcess.WriteString(writer,record.DataName);
				}
				else
				{
					StringProcess.WriteString(writer,"");
				}
				
				int j= 0;
				foreach(ElementStructure element in list.Element)
				{
					// Non-float values are read from their text form, so the displayed "12.34" and
					// the raw 1234 are both saved as 1234.
					decimal value = element.TagIndex == (int)DataTypes.Float ? Convert.ToDecimal(record.Values[j]) : RemoveFractional(record.Values[j].ToString());
					ContentWriter(writer,element.TagIndex,value);
					j++;
				}
			}
			writer.Close();
			stream.Close();
		}
	}
}
