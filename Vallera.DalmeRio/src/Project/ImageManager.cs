using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// The project's pictures, looked up by name (case-insensitive) or by MD5, and saved with the
	/// project as: Int32 version, Int32 count, then per picture its name, MD5, Int32 byte count and
	/// the bytes the picture was read from.
	/// </summary>
	public class ImageManager : AbstractManager
	{
		private const int VERSION = 2000;
		/// <summary>
		/// Pictures in the order they were added.
		/// </summary>
		private ArrayList _items = new ArrayList();
		/// <summary>
		/// Upper-cased name to picture.
		/// </summary>
		private Hashtable _names = new Hashtable();

		public ImageManager(IProject project) : base(project)
		{
		}

		/// <summary>
		/// A picture with the same name is replaced.
		/// </summary>
		public void Add(ImageItem item)
		{
			string key = item.Name.ToUpper();
			ImageItem old = (ImageItem)_names[key];
			if (old != null)
				_items.Remove(old);
			_items.Add(item);
			_names[key] = item;
		}

		public bool Exists(string name)
		{
			if (name == null)
				return false;
			return _names.ContainsKey(name.ToUpper());
		}

		/// <summary>
		/// Null when no picture has that name.
		/// </summary>
		public ImageItem GetImageItem(string name)
		{
			if (name == null)
				return null;
			return (ImageItem)_names[name.ToUpper()];
		}

		/// <summary>
		/// The first picture whose MD5 equals md5, or null; null and "" match nothing.
		/// </summary>
		public ImageItem GetImageItem_MD5(string md5)
		{
			if (md5 == null || md5 == "")
				return null;
			foreach (ImageItem item in _items)
			{
				if (string.Compare(item.MD5, md5, true) == 0)
					return item;
			}
			return null;
		}

		public ImageItem[] GetImageItems()
		{
			return (ImageItem[])_items.ToArray(typeof(ImageItem));
		}

		public override void SaveToStream(Stream s)
		{
			BinaryWriter w = new BinaryWriter(s, Encoding.Unicode);
			w.Write(VERSION);
			w.Write(_items.Count);
			foreach (ImageItem item in _items)
			{
				w.Write(item.Name);
				w.Write(item.MD5 == null ? "" : item.MD5);
				byte[] data = GetBytes(item);
				w.Write(data.Length);
				w.Write(data);
			}
			w.Flush();
		}

		/// <summary>
		/// Replaces the pictures with those in the stream; a picture without bytes is kept by name
		/// with no image.
		/// </summary>
		public override void LoadFromStream(Stream s)
		{
			BinaryReader r = new BinaryReader(s, Encoding.Unicode);
			r.ReadInt32();	// version
			int count = r.ReadInt32();
			_items.Clear();
			_names.Clear();
			for (int i = 0; i < count; i++)
			{
				string name = r.ReadString();
				string md5 = r.ReadString();
				byte[] data = r.ReadBytes(r.ReadInt32());
				if (data.Length == 0)
				{
					Add(new ImageItem(name, null, null, md5));
					continue;
				}
				// The stream stays open: an Image made with FromStream needs it for its lifetime.
				MemoryStream ms = new MemoryStream(data);
				Image image = Image.FromStream(ms);
				if (md5 == "")
					Add(new ImageItem(name, image, ms, true));
				else
					Add(new ImageItem(name, image, ms, md5));
			}
		}

		/// <summary>
		/// The bytes the picture was read from, or the picture encoded as PNG when it has no stream.
		/// </summary>
		private static byte[] GetBytes(ImageItem item)
		{
			if (item.Stream != null)
			{
				byte[] data = new byte[item.Stream.Length];
				item.Stream.Position = 0;
				int offset = 0;
				while (offset < data.Length)
				{
					int read = item.Stream.Read(data, offset, data.Length - offset);
					if (read <= 0)
						break;
					offset += read;
				}
				return data;
			}
			if (item.Image != null)
			{
				MemoryStream ms = new MemoryStream();
				item.Image.Save(ms, ImageFormat.Png);
				return ms.ToArray();
			}
			return new byte[0];
		}
	}
}
