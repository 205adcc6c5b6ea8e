using System;

namespace Vallera.DalmeRio.Properties
{
    /// <summary>
    /// 具有屬性集合命名裝置的類別
    /// </summary>
    public class PropertyItemCollection : System.Collections.CollectionBase
    {
        public PropertyItemCollection()
        {
        }

        /// <summary>
        /// 新增一個屬性進入集合
        /// </summary>
        /// <param name="item"></param>
        /// <returns>該元素於集合內索引值</returns>
        internal int Add(PropertyItem item)
        {
            // Returns the index where the item was placed, which is the end of the list.
            return List.Add(item);
        }
        /// <summary>
        /// 由集合中移走元素
        /// </summary>
        /// <param name="item"></param>
        internal void Remove(PropertyItem item)
        {
            // Removes only the first matching item; an item that is not present is ignored.
            List.Remove(item);
        }

        /// <summary>
        /// 新增一個群組屬性
        /// </summary>
        /// <param name="items"></param>
        internal void AddRange(System.Collections.ICollection items)
        {
            // Every element must be a PropertyItem, otherwise the foreach cast throws partway and
            // leaves the earlier items already added.
            foreach(PropertyItem item in items)
            {
                List.Add(item);
            }
        }

        /// <summary>
        /// 取得指定項目索引值
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(PropertyItem item)
        {
            // Returns -1 when the item is not in the collection.
            return this.List.IndexOf(item);
        }
    }
}
