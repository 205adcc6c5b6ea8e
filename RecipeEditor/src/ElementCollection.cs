/*
 * Stores ElementStructure objects in the ArrayList that CollectionBase supplies and reaches them
 * by position, by their Guid Index or by ElementName. Each lookup scans the list in order, so the
 * first match wins when values repeat. The methods work on InnerList directly, which skips
 * CollectionBase's OnInsert, OnRemove and OnValidate hooks.
 */
using System;
using System.Collections;

using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	[Serializable]
	/// <summary>
	/// 结构元素的集合类。用于存储结构元素。
	/// </summary>
	public class ElementCollection : CollectionBase
	{
		#region Construct
		/// <summary>
		/// 初始化结构元素的集合类。用于存储结构元素。
		/// </summary>
		public ElementCollection() { }
		#endregion

		#region 定义索引器（通过序号Index、和标号Index）
		/// <summary>
		/// 返回或设置位于指定的从零开始的索引处的（元素）。
		/// </summary>
		public ElementStructure this[int Index]
		{
			get
			{
				return (ElementStructure)InnerList[Index];
			}
			set
			{
				InnerList[Index] = value;
			}
		}
		/// <summary>
		/// 返回指定的元素。
		/// </summary>
		public ElementStructure this[Guid Index]
		{
			get
			{
				// Returns the first element whose Index equals the Guid, or null when none
				// matches, so callers must check for null.
				foreach (ElementStructure element in InnerList)
				{
					if (element.Index == Index)
					{
						return element;
					}
				}
				return null;
			}
			set
			{
				int i = 0;
				// The position is counted by hand because foreach gives none. Only the first match
				// is replaced, and the break leaves the loop before the enumerator sees the
				// change. A Guid that matches nothing changes nothing.
				foreach (ElementStructure element in InnerList)
				{
					if (element.Index == Index)
					{
						InnerList[i] = value;
						break;
					}
					++i;
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// 将元素添加到集合类。
		/// </summary>
		public void Add(ElementStructure element)
		{
			InnerList.Add(element);
		}
		/// <summary>
		/// 将数组中的元素添加到集合类。
		/// </summary>
		public void AddRange(ElementStructure[] elements)
		{
			InnerList.AddRange(elements);
		}
		/// <summary>
		/// 从集合类中移除特定对象的第一个匹配项。
		/// </summary>
		public void Remove(ElementStructure element)
		{
			InnerList.Remove(element);
		}
		/// <summary>
		/// 在从零开始的特定索引处将元素插入到集合类中。
		/// </summary>
		public void Insert(int Index, ElementStructure element)
		{
			InnerList.Insert(Index, element);
		}
		/// <summary>
		/// 在集合类中搜索指定的元素，并返回该元素从零开始的索引。
		/// </summary>
		public int IndexOf(string ElementName)
		{
			// Compares names with ordinal, case-sensitive string equality and returns -1 when no
			// element has the name.
			for (int i = 0; i < InnerList.Count; ++i)
			{
				if (((ElementStructure)InnerList[i]).ElementName == ElementName)
				{
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// 确认集合类中是否包含特定元素的值。
		/// </summary>
		public bool Contains(string ElementName)
		{
			foreach (ElementStructure element in InnerList)
			{
				if (element.ElementName == ElementName)
				{
					return true;
				}
			}
			return false;
		}
		#endregion
	}
}
