/*
 * Holds a set of images in memory, each with a name, stream and MD5 string, and serializes them as
 * one block. Entries are keyed by the upper-cased name, so names that differ only in case count as
 * one image. SaveToStream writes an id, a count and then name, MD5 and image for each entry.
 * LoadFromStream reads the same layout back into the table.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Vallera.DalmeRio;
namespace Vallera.DalmeRio.Component
{
	public class ImagePersistent : IPersistentObject
	{
		/// <summary>
		/// One stored image: the name as first given (original case), the image with its stream,
		/// and its MD5 string.
		/// </summary>
		class ImageItem
		{
			public string Name;
			public Image Image;
			public string MD5;
			public Stream Stream;
			public ImageItem(string name,Image image,Stream stream,string md5)
			{
				this.Name = name;
				this.Image= image;
				this.MD5 = md5;
				this.Stream = stream;
			}
		}

		/// <summary>
		/// Maps upper-cased name to ImageItem; every method that looks up or adds an entry
		/// upper-cases the name first.
		/// </summary>
		Hashtable _table;
		public ImagePersistent()
		{
			_table = new Hashtable();
		}
		public void Add(string name,Image image,Stream stream,string md5)
		{
			// A second Add with the same name in any case is ignored, and the first entry is kept.
			if(_table.ContainsKey(name.ToUpper()))return;
			_table.Add(name.ToUpper(),new ImageItem(name,image,stream,md5));
		}

		#region IPersistentObject 成员

		/// <summary>
		/// Returns the upper-cased keys, not the names as first given, in the Hashtable's
		/// enumeration order.
		/// </summary>
		public string[] GetItems()
		{
			string[] items = new string[_table.Keys.Count];
			_table.Keys.CopyTo(items,0);
			return items;
		}
		/// <summary>
		/// Fills the array by walking the same Keys collection, so it lines up with GetItems only
		/// while the table is not changed between the two calls.
		/// </summary>
		public string[] GetMD5s()
		{
			string[] items = new string[_table.Keys.Count];
			int nIndex = 0;
			foreach(string s in _table.Keys)
			{
				items[nIndex++] =((ImageItem)_table[s]).MD5;
			}
			return items;
		}
		public bool HaveData
		{
			get{return _table.Count>0;}
		}

		public void Clear()
		{
			_table.Clear();
		}

		public void GetItem(String name,ref Image image,ref Stream stream,ref string md5)
		{
			// When the name is absent, the ref arguments keep whatever values the caller passed
			// in.
			if(!_table.ContainsKey(name.ToUpper()))return;
			ImageItem item = ((ImageItem)_table[name.ToUpper()]);
			image = item.Image;
			md5   = item.MD5;
			stream= item.Stream;
		}
		public void GetItem(ref string name,ref Image image,ref Stream stream,string md5)
		{
			// Compares MD5 strings without regard to case and does not stop at a match, so the
			// last matching entry wins; with no match the refs are left unchanged.
			foreach(ImageItem item in _table.Values)
			{
				if(item.MD5.ToUpper() == md5.ToUpper())
				{
					name = item.Name;
					image = item.Image;
					stream = item.Stream;
				}
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			//save id
			writer.Write(1000);
			//save count
			writer.Write(_table.Count);
			foreach(string s in _table.Keys)
			{
				ImageItem item = (ImageItem)_table[s];
				writer.Write(item.Name);
				writer.Write(item.MD5);
				writer.Write(item.Image,item.Stream);
			}
		}
        
		/// <summary>
		/// The leading int (written as 1000 by SaveToStream) is read and discarded. Entries are
		/// added with Hashtable.Add, which throws ArgumentException if two stored names are the
		/// same once upper-cased.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();
			int count = reader.ReadInt32();
			for(int i=0;i<count;i++)
			{
				Stream s=null;
				string name = reader.ReadString();
				string md5 = reader.ReadString();
				Image image = reader.ReadImage(ref s);
				_table.Add(name.ToUpper(),new ImageItem(name,image,s,md5));
			}
		}

		#endregion
	}
}
