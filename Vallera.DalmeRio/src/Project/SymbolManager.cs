using System.Collections;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// 符號表
	/// <remarks>以名稱查找物件(變數等)，名稱不可重複</remarks>
	/// </summary>
	public class SymbolManager
	{
		private Hashtable _table = new Hashtable();

		public SymbolManager()
		{
		}

		/// <summary>Adds a symbol; a name already held throws.</summary>
		public void Add(string name, object value)
		{
			_table.Add(name, value);
		}

		public void Remove(string name)
		{
			_table.Remove(name);
		}

		/// <summary>The object held under the name; null when the name is absent.</summary>
		public object this[string name]
		{
			get { return _table[name]; }
		}

		public bool Contains(string name)
		{
			return _table.ContainsKey(name);
		}

		/// <summary>Moves the object of oldName to newName; false when oldName is absent or newName taken.</summary>
		public bool ChangeSymbol(string oldName, string newName)
		{
			if (!_table.ContainsKey(oldName) || _table.ContainsKey(newName))
				return false;
			object value = _table[oldName];
			_table.Remove(oldName);
			_table.Add(newName, value);
			return true;
		}

		public void Clear()
		{
			_table.Clear();
		}
	}
}
