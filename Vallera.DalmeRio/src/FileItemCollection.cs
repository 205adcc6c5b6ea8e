/*
 * Keeps a folder's files in a typed list; after each insert or remove it sets or clears the file's
 * Parent and, when the folder's tree has a FolderManager, reports the change so its file events
 * fire.
 */
using System.Collections;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 資料夾內的檔案集合
	/// <remarks>加入/移除時設定項目的Parent並通知FolderManager</remarks>
	/// </summary>
	public class FileItemCollection : CollectionBase
	{
		private FolderItem _owner;

		public FileItemCollection(FolderItem owner)
		{
			_owner = owner;
		}

		public FileItem this[int index]
		{
			get { return (FileItem)List[index]; }
		}

		public int Add(FileItem item)
		{
			return List.Add(item);
		}

		public void Remove(FileItem item)
		{
			List.Remove(item);
		}

		public bool Contains(FileItem item)
		{
			return List.Contains(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			FileItem item = (FileItem)value;
			item._parent = _owner;
			FolderManager manager = _owner.Manager;
			if (manager != null) manager.OnInsertFile(item);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			FileItem item = (FileItem)value;
			FolderManager manager = _owner.Manager;
			if (manager != null) manager.OnRemoveFile(item);
			// Cleared only after the report, so remove handlers still see the file's old Parent.
			item._parent = null;
		}
	}
}
