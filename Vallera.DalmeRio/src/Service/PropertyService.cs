using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

namespace Vallera.DalmeRio.Service
{
	/// <summary>
	/// 程式設定服務
	/// <remarks>保存使用者設定(Config.dat)的鍵值表</remarks>
	/// </summary>
	public class PropertyService : AbstractService, IPropertyService
	{
		private Hashtable _properties = new Hashtable();

		public event PropertyChangingEventHandler PropertyChanged;

		public PropertyService()
		{
		}

		/// <summary>
		/// Returns the stored value; an absent key stores and returns defaultValue, so a caller
		/// that edits the returned object (a list, say) edits the setting itself.
		/// </summary>
		public object GetProperty(string key, object defaultValue)
		{
			if (_properties.ContainsKey(key))
				return _properties[key];
			if (defaultValue != null)
				_properties[key] = defaultValue;
			return defaultValue;
		}

		/// <summary>
		/// Stores the value and raises PropertyChanged when it differs from the stored one.
		/// </summary>
		public void SetProperty(string key, object value)
		{
			object old = _properties[key];
			_properties[key] = value;
			if (!object.Equals(old, value) && PropertyChanged != null)
				PropertyChanged(this, key, value);
		}

		/// <summary>Writes every setting (serializable values) to the stream.</summary>
		public void SaveToStream(Stream stream)
		{
			new BinaryFormatter().Serialize(stream, _properties);
		}

		/// <summary>Reads settings written by SaveToStream; each one read replaces the stored one.</summary>
		public void LoadFromStream(Stream stream)
		{
			Hashtable table = (Hashtable)new BinaryFormatter().Deserialize(stream);
			foreach (DictionaryEntry entry in table)
				_properties[entry.Key] = entry.Value;
		}
	}
}
