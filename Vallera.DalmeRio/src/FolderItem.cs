namespace Vallera.DalmeRio
{
	/// <summary>
	/// 專案樹中的資料夾項目
	/// </summary>
	public class FolderItem
	{
		private string _name = "";
		internal FolderItem _parent;
		/// <summary>Set on the root folder only; other folders find it through their parents.</summary>
		internal FolderManager _manager;
		private FileItemCollection _files;
		private FolderItemCollection _folders;

		public FolderItem()
		{
			_files = new FileItemCollection(this);
			_folders = new FolderItemCollection(this);
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>The folder holding this one; null for the root and for a folder in none.</summary>
		public FolderItem Parent
		{
			get { return _parent; }
		}

		public FileItemCollection Files
		{
			get { return _files; }
		}

		public FolderItemCollection Folders
		{
			get { return _folders; }
		}

		/// <summary>The manager of the tree this folder is in, or null.</summary>
		internal FolderManager Manager
		{
			get
			{
				FolderItem f = this;
				while (f._parent != null)
					f = f._parent;
				return f._manager;
			}
		}
	}
}
