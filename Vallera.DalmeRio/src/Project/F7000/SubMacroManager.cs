/*
 * Keeps a project's sub macros in a table keyed by integer ID, each with a comment and macro text.
 * It saves and loads them as a tagged block with a length prefix. GetValidID and CanNew report a
 * free ID and the 512-entry limit, which Add itself does not enforce.
 */
using System;
using System.IO;
using System.Collections;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Summary description for SubMacro __F7000 module.
	/// </summary>
	public class SubMacroObject : ICloneable
	{
		public string Comment = "";
		public string MacroCode  = "";

		public SubMacroObject()
		{
		}

		public object Clone()
		{
			SubMacroObject o = new SubMacroObject();
			o.Comment = this.Comment;
			o.MacroCode = this.MacroCode;
			return o;
		}
	}

	/// <summary>
	/// Summary description for SubMacro __F7000 module.
	/// </summary>
	public class SubMacroManager : AbstractManager
	{
		Hashtable _table = new Hashtable();
		
		internal SubMacroManager(IProject project) : base(project) { }

		public void Add(int id, SubMacroObject item)
		{
			// Hashtable.Add throws if the ID already exists; SetSubMacro instead replaces existing
			// IDs only and ignores new ones.
			_table.Add(id, item);
		}

		public void SetSubMacro(int id, SubMacroObject item)
		{
			if(_table.ContainsKey(id))
			{
				_table[id] = item;
			}
		}

		public SubMacroObject GetSubMacro(int id)
		{
			if(!_table.ContainsKey(id))
				return null;

			return (SubMacroObject)_table[id];
		}

		public void RemoveSubMacro(int id)
		{
			if(_table.ContainsKey(id))
			{
				_table.Remove(id);
			}
		}

		public int[] GetAllSubMacroID()
		{
			int[] result = new int[_table.Count];
			_table.Keys.CopyTo(result, 0);
			return result;
		}

		public int GetValidID()
		{
			// Returns the smallest unused positive ID; for example, with IDs 1, 2 and 4 in use it
			// returns 3.
			int i = 1;
			while(_table.ContainsKey(i))
				++i;
			return i;
		}

		public bool CanNew()
		{
			return _table.Count < 512;	//最多512個地址
		}

		public override void SaveToStream(Stream s)
		{
			int dataversion = 1000;
			BinaryWriter w = new BinaryWriter(s, System.Text.Encoding.Unicode);

			w.Write("SubMacro");
			long posL = w.Seek(0, SeekOrigin.Current);
			w.Write(0);		//DataLength
			w.Write(dataversion);
			w.Write(_table.Count);
			foreach(int id in _table.Keys)
			{
				SubMacroObject o = (SubMacroObject)_table[id];
				w.Write((int)id);
				w.Write(o.Comment);
				w.Write(o.MacroCode);
			}

			// Counts the bytes written after the length placeholder. For example, an empty table
			// writes only version and count, so datalength is 8. The writer then seeks back to the
			// placeholder, fills it in and returns to the end.
			int datalength = (int)(w.Seek(0, SeekOrigin.Current) - posL - 4);
			w.Seek(-(datalength+4), SeekOrigin.Current);
			w.Write((int)datalength);
			w.Seek(datalength, SeekOrigin.Current);
		}
		
		public override void LoadFromStream(Stream s)
		{
			BinaryReader r = new BinaryReader(s, System.Text.Encoding.Unicode);

			if(r.ReadString() != "SubMacro")
				throw new Exception("SubMacro 字串識別碼不符!");

			int datalength = r.ReadInt32();
			// Marks the end of the block, so reading resumes there even if a later format adds
			// trailing data.
			long pos = r.BaseStream.Position + datalength;

			int dataversion = r.ReadInt32();
			if(dataversion > 1000)
				throw new Exception("變數表資料版本不符!");

			int count = r.ReadInt32();
			for(int i=0; i < count; i++)
			{
				SubMacroObject o = new SubMacroObject();
				int id = r.ReadInt32();
				o.Comment = r.ReadString();
				o.MacroCode = r.ReadString();
				// The indexer lets a duplicate ID overwrite an earlier entry, and entries already
				// in the table are kept.
				_table[id] = o;
			}
			r.BaseStream.Position = pos;
		}
	}
}
