/*
 * Case-insensitive name-value store: every key is lowercased on read and write, so "Port" and
 * "PORT" reach the same entry. LoadFromXml replaces all entries with the Key elements of an XML
 * stream, converting each element's text to the type named in its Type attribute.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;

namespace Vallera.DalmeRio
{
    /// <summary>
    /// 設定管理員
    /// 提供一組程式使用的變數管理
    /// </summary>
    public class PropertyManager 
    {
        private Hashtable _table = new Hashtable();
        public PropertyManager()
        {
          
        }
        /// <summary>
        /// 取得值
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object this[string id]
        {
            get
            {
                return GetProperty(id);
            }
        }
        /// <summary>
        /// 取得設定
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object GetProperty(string id)
        {
            string key = id.ToLower();
            if (!_table.ContainsKey(key))
            {
                // A missing key yields null instead of throwing.
                return null;
            }
            return _table[key];
        }
        /// <summary>
        /// 設定數值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        public void SetProperty(string id, object value)
        {
            string key = id.ToLower();
            if (_table.ContainsKey(key))
            {
                _table[key] = value;
            }
            else
            {
                _table.Add(key, value);
            }
        }
        /// <summary>
        /// 取得整數
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetPropertyInt(string id)
        {
            // Unboxing throws NullReferenceException for a missing key and InvalidCastException
            // when the stored value is not an int, such as the string "5".
            return (int)GetProperty(id);
        }
        /// <summary>
        /// 取得字串
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPropertyString(string id)
        {
            // Throws InvalidCastException when the value is not a string; a missing key returns
            // null.
            return (string)GetProperty(id);
        }
        /// <summary>
        /// 依照XML的設定載入組態檔
        /// </summary>
        /// <param name="stream"></param>
        public void LoadFromXml(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            _table.Clear();
            while (reader.Read())
            {
                // Returns at the closing Properties element; all other end tags are skipped.
                if ((reader.Name == "Properties") &&
                                   (reader.NodeType == XmlNodeType.EndElement))
                    return;
                if (reader.NodeType == XmlNodeType.EndElement)
                    continue;
                // Element names are matched case-insensitively, so Key and KEY both count.
                switch (reader.Name.ToUpper())
                {
                    case "KEY":
                        string key = reader["id"].ToLower();
                        Type type=null;
                        // Without a Type attribute the text is stored as a string; otherwise
                        // Type.GetType must resolve the name, so Type="System.Int32" with text 5
                        // stores the int 5 under the lowercased id.
                        if ((reader["Type"] == null) || (reader["Type"] == "")) 
                            type = typeof(string);
                        else
                            type =Type.GetType(reader["Type"]);
                        object value = Convert.ChangeType(reader.ReadString(), type);
                        // Unlike SetProperty, Add throws when the same id, after lowercasing,
                        // appears twice.
                        _table.Add(key, value);
                        break;
                }
            }
        }
    }
}
