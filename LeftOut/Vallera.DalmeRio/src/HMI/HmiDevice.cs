/*
 * Represents one HMI module read from an XML Module element: typed key/value properties stored
 * under lowercase keys, plus the communication ports listed inside the element. The resolution, ID
 * and color information are all read back from those properties. ColorType combines a color family
 * code and a bit depth into one HmiColorType value.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing;
using Vallera.DalmeRio.Communication;

namespace Vallera.DalmeRio.HMI
{
	/// <summary>
	/// The bits above the low byte pick the family (0 mono, 0x1000 gray, 0x2000 color), and the low
	/// byte holds the bit depth; for example Color_24 = 0x2000 | 0x18 = 0x2018.
	/// </summary>
	public enum HmiColorType
	{
		Mono   = 0x00000,
		Mono_1 = 0x00000 | 0x00001,

		Gray   = 0x01000,
		Gray_4 = 0x01000 | 0x00004,
		Gray_8 = 0x01000 | 0x00008,		

		Color    = 0x02000,
		Color_4  = 0x02000 | 0x00004,
		Color_8  = 0x02000 | 0x00008,
		Color_16 = 0x02000 | 0x00010,
		Color_24 = 0x02000 | 0x00018,
		Color_32 = 0x02000 | 0x00020,
	}
	/// <summary>
	/// 一個Hmi裝置
	/// </summary>
	public class HmiDevice
	{
		
		private Hashtable	_property	= new Hashtable();
		private ArrayList	_CommPort	= new ArrayList();
		private string		_Name		= "HMI";

		public HmiDevice()
		{
		}
		/// <summary>
		/// 顯示名稱
		/// </summary>
		public string Name
		{
			get	{	return _Name;	}
		}
		/// <summary>
		/// 內部ID
		/// </summary>
		public int ID
		{
			// Unboxing throws when the property is missing (null) or was not declared as Int32;
			// Height and Width behave the same way.
			get	{	return (int)GetProperty("ID");	}
		}
		/// <summary>
		/// 解析度高度
		/// </summary>
		public int Height
		{
			get	{	return (int)GetProperty("Height");	}
		}
		/// <summary>
		/// 解析度寬度
		/// </summary>
		public int Width
		{
			get	{	return (int)GetProperty("Width");	}
		}
		/// <summary>
		/// 色彩深度
		/// </summary>
		public int Depth
		{
			// Keeps only the low byte: Color_16 (0x2010) gives 16.
			get	{	return (int)(this.ColorType & (HmiColorType)0x000000ff);	}
		}
		/// <summary>
		/// 色彩類型
		/// </summary>
		public HmiColorType ColorType
		{
			get	
			{	
				HmiColorType ct;
				// _property is indexed directly with lowercase keys, the form LoadFromXml stores;
				// any color text other than Color, Gray or Mono falls back to Color.
				if ((string)_property["color"] == "Color")
				{
					ct = HmiColorType.Color;
				}
				else if ((string)_property["color"] == "Gray")
				{
					ct = HmiColorType.Gray;
				}
				else if ((string)_property["color"] == "Mono")
				{
					ct = HmiColorType.Mono;
				}
				else
				{
					ct = HmiColorType.Color;
				}

				// depth must exist as an Int32 and is ORed in unchecked, so Gray with depth 24
				// gives 0x1018, which matches no named member.
				int c = (int)_property["depth"];
				
				ct |=  (HmiColorType)c;
				
				return ct;
			}
		}

		/// <summary>
		/// 通訊埠設定
		/// </summary>
		public AbstractPort[] CommPort
		{
			get	{	return (AbstractPort[])_CommPort.ToArray(typeof(AbstractPort));	}
		}

		public object GetProperty(string key)
		{
			// Keys are lowercased to match how they are stored, so "ID" finds "id"; a missing key
			// returns null.
			key = key.ToLower();
			if (_property.ContainsKey(key))
				return _property[key];
			return null;
		}

		public void LoadFromXml(XmlTextReader reader)
		{
			if (reader.Name != "Module")
				throw new Exception("讀取Xml格式錯誤!");
			_Name = reader["Name"];

			while (reader.Read())
			{
				if (reader.Name == "Module" && reader.NodeType == XmlNodeType.EndElement)
					break;
				else if (reader.NodeType != XmlNodeType.EndElement)
				{
					Type t = null;
					switch(reader.Name)
					{
						case "Property":
							t = Type.GetType(reader["Type"]);
							// Converts Value into the declared type, e.g. Type System.Int32 with
							// Value "480" gives the int 480; Hashtable.Add throws on a duplicate
							// key.
							object o = Convert.ChangeType(reader["Value"], t);
							_property.Add(reader["Key"].ToLower(), o);
							break;
						
						case "Port":
							// Create reads through the matching closing Port tag, so this loop
							// carries on after it.
							_CommPort.Add( AbstractPort.Create(reader) );
							break;
					}
				}
			}
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
