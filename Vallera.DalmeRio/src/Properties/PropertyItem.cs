/*
 * Describes one editable property: an ID, a data type, an editor type, a display name and a
 * description, plus an optional collection of child items. Reads, writes and validation all go
 * through the IPropertyOperation target, which receives this item so it can tell which property is
 * meant. ValueIsEquals compares two items by ID, data type and current value.
 */
using System;
using System.Collections.Generic;

namespace Vallera.DalmeRio.Properties
{
    /// <summary>
    /// 描述屬性的物件
    /// </summary>
    public class PropertyItem
    {
        /// <summary>
        /// 物件的集合
        /// </summary>
        private PropertyItemCollection _properties;
        /// <summary>
        /// 子集合物件
        /// </summary>
        public PropertyItemCollection Properties
        {
            get
            {
                return _properties;
            }
        }
        /// <summary>
        /// 屬性名稱
        /// </summary>
        private string _id;
        /// <summary>
        /// 物件的資料型態
        /// </summary>
        private string _dataType;
        /// <summary>
        /// 編輯器聯結字串
        /// </summary>
        private string _editorType;
        /// <summary>
        /// 屬性名稱(用於ＵI介面描述)
        /// </summary>
        private string _name;
        /// <summary>
        /// 屬性描述
        /// </summary>
        private string _describe;
        /// <summary>
        /// 以物件封裝的屬性
        /// </summary>
        private IPropertyOperation _target;

        /// <summary>
        /// 屬性名稱
        /// </summary>
        public string ID
        {
            get
            {
                return _id;
            }
        }
        /// <summary>
        /// 取得資料型態
        /// </summary>
        public string DataType
        {
            get
            {
                return _dataType;
            }
        }
        /// <summary>
        /// 取得編輯器形態
        /// </summary>
        public string EditorType
        {
            get
            {
                return _editorType;
            }
        }

        /// <summary>
        /// 取得屬性名稱
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// 取得屬性描述
        /// </summary>
        public string Describe
        {
            get
            {
                return _describe;
            }
            set
            {
                _describe = value;
            }
        }
      
        /// <summary>
        /// 檢查是否有子屬性
        /// </summary>
        public bool HaveProperties
        {
            get
            {
                // True only when the collection exists and holds at least one item; an emptied
                // collection reports false.
                if (_properties != null)
                {
                    if (_properties.Count > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public PropertyItem()
        {
        }
        /// <summary>
        /// 設定Property值
        /// </summary>
        /// <param name="value"></param>
        public virtual void SetProperty(object value)
        {
            // Passes this item as well as the value so the target knows which property to change.
            _target.SetProperty(this, value);
        }
        /// <summary>
        /// 取得Property值
        /// </summary>
        /// <returns></returns>
        public virtual object GetProperty()
        {
            return _target.GetProperty(this);
        }
        /// <summary>
        /// 檢查傳入的值是否為相同的屬性
        /// </summary>
        /// <param name="srcItem"></param>
        /// <returns></returns>
        public virtual bool ValueIsEquals(PropertyItem srcItem)
        {
            //取得傳入值的內容
            object srcValue = srcItem.GetProperty();
            // Both values are read before the ID and type checks, so both targets are queried even
            // when the items turn out to differ.
            object checkValue = GetProperty();

            if (srcItem._id != this._id)
                return false;
            if (srcItem._dataType != this._dataType)
                return false;
            // Uses the source value's Equals, so boxed values such as two ints of 5 compare equal
            // even though they are different objects.
            return srcValue.Equals(checkValue);
        }
        /// <summary>
        /// 檢查設定的值是否允許
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Valid(object value)
        {
            // The target decides validity; this item adds no rule of its own.
            return _target.ValidValue(this, value);
        }

        /// <summary>
        /// 取得值的內容
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            object value = GetProperty();
            if (value != null)
            {
                return value.ToString();
            }
            // Returns null rather than an empty string when the property value is null.
            return null;
        }

        /// <summary>
        /// 提供子集合操作
        /// </summary>
        /// <param name="item"></param>
        public void AddProperty(PropertyItem item)
        { 
            // The child collection is created on the first add.
            if (_properties == null)
            {
                _properties = new PropertyItemCollection();
            }
            _properties.Add(item);
        }

        /// <summary>
        ///提供子集合操作
        /// </summary>
        /// <param name="item"></param>
        public void RemoveProperty(PropertyItem item)
        {
            // Removing from an item without children does nothing.
            if (_properties ==null)
                return;
            _properties.Remove(item);

        }


    }
}
