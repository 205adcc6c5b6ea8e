/*
 * Keeps a folder's sub-folders in a typed list; after each insert or remove it sets or clears the
 * child's Parent and, when the owner's tree has a FolderManager, reports the change so its folder
 * events fire.
 */
using System.Collections;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 資料夾內的子資料夾集合
	/// <remarks>加入/移除時設定項目的Parent並通知FolderManager</remarks>
	/// </summary>
	public class FolderItemCollection : CollectionBase
	{
		private FolderItem _owner;

		public FolderItemCollection(FolderItem owner)
		{
			_owner = owner;
		}

		public FolderItem this[int index]
		{
			get { return (FolderItem)List[index]; }
		}

		public int Add(FolderItem item)
		{
			return List.Add(item);
		}

		public void Remove(FolderItem item)
		{
			List.Remove(item);
		}

		public bool Contains(FolderItem item)
		{
			return List.Contains(item);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			FolderItem item = (FolderItem)value;
			item._parent = _owner;
			FolderManager manager = _owner.Manager;
			// Only the added folder is reported, not the files or folders already inside it.
			if (manager != null) manager.OnInsertFolder(item);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			FolderItem item = (FolderItem)value;
			FolderManager manager = _owner.Manager;
			if (manager != null) manager.OnRemoveFolder(item);
			item._parent = null;
		}
	}
}
