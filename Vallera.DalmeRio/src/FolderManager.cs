using System.IO;
using System.Text;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 專案的畫面資料夾樹
	/// <remarks>通知資料夾/檔案的加入與移除，並以畫面頁碼保存樹狀結構</remarks>
	/// </summary>
	public class FolderManager
	{
		private const int VERSION = 1000;
		private IProject _project;
		private FolderItem _root;

		public event FolderDataChangedHandler InsertFolder;
		public event FolderDataChangedHandler RemoveFolder;
		public event FileDataChangedHandler InsertFile;
		public event FileDataChangedHandler RemoveFile;

		public FolderManager(IProject project)
		{
			_project = project;
			_root = new FolderItem();
			_root._manager = this;
		}

		public IProject Project
		{
			get { return _project; }
		}

		/// <summary>The top folder; it has no node of its own in the screen tree.</summary>
		public FolderItem Root
		{
			get { return _root; }
		}

		internal void OnInsertFolder(FolderItem item)
		{
			if (InsertFolder != null) InsertFolder(this, item);
		}

		internal void OnRemoveFolder(FolderItem item)
		{
			if (RemoveFolder != null) RemoveFolder(this, item);
		}

		internal void OnInsertFile(FileItem item)
		{
			if (InsertFile != null) InsertFile(this, item);
		}

		internal void OnRemoveFile(FileItem item)
		{
			if (RemoveFile != null) RemoveFile(this, item);
		}

		/// <summary>The file item whose Value is the given object, at any depth; null when none.</summary>
		public FileItem FindFile(object value)
		{
			return FindFile(_root, value);
		}

		private FileItem FindFile(FolderItem folder, object value)
		{
			foreach (FileItem file in folder.Files)
			{
				if (file.Value == value) return file;
			}
			foreach (FolderItem f in folder.Folders)
			{
				FileItem file = FindFile(f, value);
				if (file != null) return file;
			}
			return null;
		}

		/// <summary>Writes the tree: per folder its files (name, screen page code) and its sub-folders.</summary>
		public void SaveToStream(Stream s)
		{
			BinaryWriter writer = new BinaryWriter(s, Encoding.Unicode);
			writer.Write(VERSION);
			WriteFolder(writer, _root);
			writer.Flush();
		}

		private void WriteFolder(BinaryWriter writer, FolderItem folder)
		{
			writer.Write(folder.Name);
			writer.Write(folder.Files.Count);
			foreach (FileItem file in folder.Files)
			{
				writer.Write(file.Name);
				writer.Write(((BaseScreen)file.Value).PageCode);
			}
			writer.Write(folder.Folders.Count);
			foreach (FolderItem f in folder.Folders)
				WriteFolder(writer, f);
		}

		/// <summary>Reads a tree written by SaveToStream into Root; files get the project's screens by page code.</summary>
		public void LoadFromStream(Stream s)
		{
			BinaryReader reader = new BinaryReader(s, Encoding.Unicode);
			reader.ReadInt32();
			ReadFolder(reader, _root);
		}

		private void ReadFolder(BinaryReader reader, FolderItem folder)
		{
			folder.Name = reader.ReadString();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				FileItem file = new FileItem();
				file.Name = reader.ReadString();
				file.Value = _project.Screens.GetScreen(reader.ReadInt32());
				folder.Files.Add(file);
			}
			count = reader.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				FolderItem f = new FolderItem();
				ReadFolder(reader, f);
				folder.Folders.Add(f);
			}
		}
	}
}
