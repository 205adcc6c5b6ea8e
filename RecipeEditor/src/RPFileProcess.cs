using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Reads and writes .rp recipe files: version 1000, the list count, then per list its name,
	/// record file name and elements (name, data type, dot position), followed by the byte count
	/// and bytes of its record block in the panel's record file layout (DATFileProcess).
	/// </summary>
	public class RPFileProcess
	{
		private const int Version = 1000;
		private static ResourceManager _message = null;

		public RPFileProcess()
		{
		}

		/// <summary>
		/// Takes the message table of the language for the errors shown while loading.
		/// </summary>
		public static void RedrawAllContent(Form owner,string Language)
		{
			_message = new ResourceManager("Vallera.AnalyseRPFile.Resource.Message" + Language,owner.GetType().Assembly);
		}

		/// <summary>
		/// Returns null after an error message when the file is not a recipe file. Closes the
		/// stream.
		/// </summary>
		public static ListCollection LoadFromRPFile(IWin32Window owner,Stream stream)
		{
			ListCollection lists = new ListCollection();
			BinaryReader reader = new BinaryReader(stream);
			try
			{
				if(reader.ReadInt32() != Version)
				{
					throw new InvalidDataException();
				}
				int count = reader.ReadInt32();
				for(int i = 0;i < count;i++)
				{
					ListStructure list = new ListStructure();
					list.Index = Guid.NewGuid();
					list.Name = StringProcess.ReaderString(reader);
					list.RecordFileName = StringProcess.ReaderString(reader);
					int elementCount = reader.ReadInt32();
					for(int j = 0;j < elementCount;j++)
					{
						ElementStructure element = new ElementStructure();
						element.Index = Guid.NewGuid();
						element.ElementName = StringProcess.ReaderString(reader);
						element.TagIndex = reader.ReadInt32();
						element.DotPosition = reader.ReadInt32();
						list.Element.Add(element);
					}
					byte[] block = reader.ReadBytes(reader.ReadInt32());
					list.Record = DATFileProcess.LoadFromRecordFile(new MemoryStream(block),list.Element,ref list.RecordVersion);
					lists.Add(list);
				}
			}
			catch(Exception)
			{
				string name = stream is FileStream ? ((FileStream)stream).Name : "";
				DevExpress.XtraEditors.XtraMessageBox.Show(owner,string.Format(_message.GetString("ErrorMessage1"),name),_message.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
			finally
			{
				reader.Close();
				stream.Close();
			}
			return lists;
		}

		/// <summary>
		/// Writes the lists and closes the stream.
		/// </summary>
		public static void SaveToRPFile(Stream stream,ListCollection lists)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(Version);
			writer.Write(lists.Count);
			foreach(ListStructure list in lists)
			{
				StringProcess.WriteString(writer,list.Name);
				StringProcess.WriteString(writer,list.RecordFileName);
				writer.Write(list.Element.Count);
				foreach(ElementStructure element in list.Element)
				{
					StringProcess.WriteString(writer,element.ElementName);
					writer.Write(element.TagIndex);
					writer.Write(element.DotPosition);
				}
				MemoryStream block = new MemoryStream();
				DATFileProcess.SaveToRecordFile(block,list);
				byte[] bytes = block.ToArray();
				writer.Write(bytes.Length);
				writer.Write(bytes);
			}
			writer.Close();
			stream.Close();
		}
	}
}
