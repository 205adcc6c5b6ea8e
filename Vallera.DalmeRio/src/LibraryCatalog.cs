/*
 * Stores a catalog's parts in a hashtable keyed by part name, and passes each added or removed
 * part to the owning PartLibrary's OnInsertPart or OnRemovePart. It saves and loads itself as a
 * version number, its name, a part count, and then each part's own record in turn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Vallera.DalmeRio
{
	public class LibraryCatalog : IPersistentObject
	{
		/// <summary>
		/// Maps each part name to its Part. Lookups, the duplicate check and renaming all depend on
		/// the key matching Part.Name.
		/// </summary>
		private Hashtable _items;
		private string _Name;
		private PartLibrary _library;


		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		public LibraryCatalog(PartLibrary library, string name)
		{			
			this._Name    = name;
			this._library = library;
			this._items   = new Hashtable();
		}

		public bool Add_Part(Vallera.DalmeRio.Project.IProject project ,string name, System.Drawing.Image image,Vallera.DalmeRio.Component.BaseComponent[] list)
		{
			// A duplicate name throws instead of returning false, so this method only ever returns
			// true.
			if(this._items.ContainsKey(name))
			{
				throw new Exception("名稱重覆");
			}
			
			// The new part records this catalog's name as its CatalogName.
			Part p = new Part(project, this._Name, name, image,list);					
			this._items.Add(name, p);
			this._library.OnInsertPart(this, p);

			return true;
		}

		public void Rename_Part(string oldName, string newName)
		{
			Part p = (Part)_items[oldName];
			// The entry is moved to the new key and the part's own Name is updated, so the key and
			// the name stay equal. The library is not notified of a rename.
			this._items.Remove(oldName);
			this._items.Add(newName, p);
			p.Name = newName;
		}

		public bool Remove_Part(string name)
		{
			Part p = (Part) this._items[name];
			this._items.Remove(name);
			this._library.OnRemovePart(this,p);
			return true;
		}

		public Part Get_Part(string name)
		{
			if(this._items.ContainsKey(name))
			{
				return (Part) this._items[name];
			}
			else
			{
				return null;
			}
		}

		public Part[] Get_Part()
		{
			// The array follows hashtable enumeration order, not insertion order.
			Part[] list = new Part[this._items.Values.Count];
			this._items.Values.CopyTo(list,0);
			return list;
		}

		public override string ToString()
		{
			return this._Name;
		}

		#region IPersistentObject Members

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// The version is read only to advance the stream past it; its value is not checked.
			int version = reader.ReadInt32();

			this._Name = reader.ReadString();
			int partCount = reader.ReadInt32();
			for(int i=0; i<partCount; i++)
			{
				Part p = new Part();
				p.LoadFromStream(reader,args);
				this._items.Add(p.Name,p);
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			const int VERSION = 2000;
			
			writer.Write(VERSION);
			writer.Write(this._Name);
			// The count is written ahead of the parts so LoadFromStream knows how many Part
			// records to read.
			writer.Write(this._items.Count);

			Part p;
			foreach(string key in this._items.Keys)
			{
				p = (Part)this._items[key];
				p.SaveToStream(writer,args);
			}
		}

		#endregion
	}
}
