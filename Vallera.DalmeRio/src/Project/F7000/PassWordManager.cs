/*
 * Holds the project's account table and its logout setting, seeded from the project's DataSet when
 * the manager is created and replaced by LoadFromStream later. Add, Remove and UpDate raise
 * DataChanged with the affected account; Clear raises nothing. SaveToStream writes a named block
 * with a length field, so LoadFromStream can check the name and version and then jump to the
 * block's end.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Keeps the project's accounts (password and level) and the automatic logout setting.
	/// </summary>
	public class PassWordManager : AbstractManager
	{
		private PassWordTable _table = new PassWordTable();
		private LogOutStructural _logOut = new LogOutStructural();

		public event DataChangeEventHandler DataChanged;

		/// <summary>
		/// Starts with the default rows the project put into its LogOutTable and PassWordTable.
		/// </summary>
		public PassWordManager(IProject project) : base(project)
		{
			DataSet ds = project.GetDataSet();
			// Without a DataSet the manager keeps an empty table and the logout defaults.
			if (ds == null) return;
			DataTable logOut = ds.Tables["LogOutTable"];
			// Only the first LogOutTable row is read: time, jump flag and jump page in columns 0
			// to 2.
			if (logOut != null && logOut.Rows.Count > 0)
			{
				DataRow r = logOut.Rows[0];
				_logOut.Time = Convert.ToInt32(r[0]);
				_logOut.IsJumpPage = Convert.ToBoolean(r[1]);
				_logOut.JumpPage = Convert.ToInt32(r[2]);
			}
			DataTable pw = ds.Tables["PassWordTable"];
			if (pw == null) return;
			foreach (DataRow r in pw.Rows)
			{
				PassWordStructural item = new PassWordStructural();
				// PassWordTable columns are the ID as text, the password and the level, in that
				// order.
				item.ID = new Guid(Convert.ToString(r[0]));
				item.PassWord = Convert.ToString(r[1]);
				item.Power = Convert.ToInt32(r[2]);
				_table.Add(item);
			}
		}

		public LogOutStructural LogOutStructural
		{
			get { return _logOut; }
		}

		public PassWordStructural[] Items
		{
			get { return _table.ToArray(); }
		}

		public PassWordStructural GetItem(Guid id)
		{
			return _table[id];
		}

		public void Add(PassWordStructural source)
		{
			_table.Add(source);
			OnDataChanged(source);
		}

		public void Remove(Guid id)
		{
			PassWordStructural item = _table[id];
			_table.Remove(id);
			// Nothing is raised when no account had this ID.
			if (item != null) OnDataChanged(item);
		}

		/// <summary>
		/// Replaces the stored account that has the same ID.
		/// </summary>
		public void UpDate(PassWordStructural source)
		{
			// An unknown ID is ignored, so UpDate never adds an account.
			if (_table[source.ID] == null) return;
			_table[source.ID] = source;
			OnDataChanged(source);
		}

		/// <summary>
		/// True when another account already uses this (non-empty) password.
		/// </summary>
		public bool ContainsPassWord(string password, Guid id)
		{
			return _table.ContainsPassWord(password, id);
		}

		public void Clear()
		{
			_table.Clear();
		}

		private void OnDataChanged(PassWordStructural item)
		{
			if (DataChanged != null) DataChanged(this, item);
		}

		public override void SaveToStream(Stream s)
		{
			BinaryWriter w = new BinaryWriter(s, Encoding.Unicode);
			w.Write("PassWordTable");
			int _version = 2000;
			// This is the position of the int placeholder written next; it is overwritten with the
			// block length once the rest is written.
			long pos = w.Seek(0, SeekOrigin.Current);
			w.Write(0);
			w.Write(_version);
			_logOut.SaveToStream(w);
			w.Write(_table.Count);
			foreach (PassWordStructural item in _table)
			{
				w.Write(item.ID.ToString());
				w.Write(item.PassWord);
				w.Write(item.Power);
			}
			// Patch the length placeholder with the size of everything after it.
			int _length = (int)(w.Seek(0, SeekOrigin.Current) - pos - 4);
			// Worked example: a placeholder at 100 and an end at 144 give a length of 40; seeking
			// back 44 reaches 100, the length is written there, and seeking 40 forward returns to
			// the end.
			w.Seek(-(_length + 4), SeekOrigin.Current);
			w.Write(_length);
			w.Seek(_length, SeekOrigin.Current);
		}

		public override void LoadFromStream(Stream s)
		{
			BinaryReader r = new BinaryReader(s, Encoding.Unicode);
			if (r.ReadString() != "PassWordTable")
				throw new Exception("密碼資料，字串識別碼不符!");
			int _length = r.ReadInt32();
			// The block end is computed right after the length, so the final seek skips anything
			// this reader did not consume.
			long p = r.BaseStream.Position + _length;
			int _version = r.ReadInt32();
			if (_version != 2000)
				throw new Exception("密碼資料版本不符!");
			// Old accounts are dropped before reading, and the logout setting is overwritten by
			// its own LoadFromStream.
			_table.Clear();
			_logOut.LoadFromStream(r);
			int count = r.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				PassWordStructural item = new PassWordStructural();
				item.ID = new Guid(r.ReadString());
				item.PassWord = r.ReadString();
				item.Power = r.ReadInt32();
				_table.Add(item);
			}
			r.BaseStream.Position = p;
		}
	}
}
