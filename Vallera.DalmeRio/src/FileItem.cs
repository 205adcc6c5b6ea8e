namespace Vallera.DalmeRio
{
	/// <summary>
	/// 專案樹中的檔案項目
	/// <remarks>Value為其代表的物件(畫面)</remarks>
	/// </summary>
	public class FileItem
	{
		private string _name = "";
		private object _value;
		internal FolderItem _parent;

		public FileItem()
		{
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>The object the item stands for, a BaseScreen in a project tree.</summary>
		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>The folder holding the item; null while it is in none.</summary>
		public FolderItem Parent
		{
			get { return _parent; }
		}
	}
}
