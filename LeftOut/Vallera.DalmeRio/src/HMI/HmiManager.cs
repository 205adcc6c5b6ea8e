/*
 * Holds the single process-wide set of HMI devices read from an XML document, keyed by each
 * device's ID property. Both loaders clear the set and walk the document, building an HmiDevice
 * for each Module element until the closing HMI tag. GetHmi returns either one device by ID or all
 * of them sorted by name.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Communication;

namespace Vallera.DalmeRio.HMI
{
	/// <summary>
	/// HMI管理員
	/// </summary>
	public class HmiManager : AbstractService
	{
		/// <summary>
		/// 實現SingeTon模式
		/// </summary>
		static HmiManager _Hmi = new HmiManager();

		public static HmiManager Hmi
		{
			get	{	return _Hmi;	}
		}

		private Hashtable _HmiList = new Hashtable();

		private HmiManager()
		{
		}

		/// <summary>
		/// 從XML讀取HMI資料
		/// </summary>
		/// <param name="xmlfile_name">XML檔名</param>
		public void LoadFromXml(string xmlfile_name)
		{
			HmiDevice hmi = null;
			XmlTextReader reader = new XmlTextReader(xmlfile_name);
			// With XmlResolver set to null, external resources that the document references are
			// not fetched.
			reader.XmlResolver = null;
			reader.WhitespaceHandling = WhitespaceHandling.Significant;

			reader.MoveToContent();
			// The set is cleared before reading, so an exception partway through leaves only the
			// modules read so far.
			_HmiList.Clear();
			while(reader.Read())
			{
				if (reader.Name == "HMI" && reader.NodeType == XmlNodeType.EndElement)
					break;
				else if (reader.NodeType != XmlNodeType.EndElement)
				{
					switch(reader.Name)
					{
						case "Module":
							hmi = new HmiDevice();
							hmi.LoadFromXml(reader);
							// Hashtable.Add throws when two modules share an ID; the key is a
							// boxed int, which matches the int lookups in GetHmi.
							_HmiList.Add(hmi.ID, hmi);
							break;
					}
				}
			}
			reader.Close();
		}
		/// <summary>
		/// 從Stream讀取HMI資料
		/// </summary>
		/// <param name="stream">Stream</param>
		public void LoadFromStream(Stream stream)
		{
			HmiDevice hmi = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.XmlResolver = null;
			reader.WhitespaceHandling = WhitespaceHandling.Significant;

			reader.MoveToContent();
			_HmiList.Clear();
			// Same walk as LoadFromXml, but over a stream instead of a file name.
			while(reader.Read())
			{
				if (reader.Name == "HMI" && reader.NodeType == XmlNodeType.EndElement)
					break;
				else if (reader.NodeType != XmlNodeType.EndElement)
				{
					switch(reader.Name)
					{
						case "Module":
							hmi = new HmiDevice();
							hmi.LoadFromXml(reader);
							_HmiList.Add(hmi.ID, hmi);
							break;
					}
				}
			}
			reader.Close();
		}
		/// <summary>
		/// 從HMI存放區，獨立取出該支HMI。
		/// </summary>
		/// <param name="HmiNo">HMINo</param>
		/// <returns>擷取出來的HMI。找不到時會傳回null</returns>
		public HmiDevice GetHmi(int HmiNo)
		{
			if(_HmiList.ContainsKey(HmiNo))
				return (HmiDevice)_HmiList[HmiNo];
			return null;
		}
		/// <summary>
		/// 獲得陣列形態的HMI資料
		/// </summary>
		public HmiDevice[] GetHmi()
		{
			ArrayList al = new ArrayList();
			al.AddRange(_HmiList.Values);
			// Sorts by ToString, which for HmiDevice is Name.
			al.Sort(new HmiComparer());

			return (HmiDevice[])al.ToArray(typeof(HmiDevice));
		}

		/// <summary>
		/// HMI依名稱排序的比較子類別
		/// </summary>
		class HmiComparer : IComparer
		{
			public HmiComparer()
			{
			}
			public int Compare(object x, object y)
			{
				// String.CompareTo uses the current culture's ordering, so the sort order can
				// change with the culture.
				return x.ToString().CompareTo(y.ToString());
			}
		}
	}
}
