/*
 * Holds ListStructure objects in CollectionBase's ArrayList and finds them by position or by their
 * Guid Index. Each lookup scans the list in order, so the first match wins.
 */
using System;
using System.Collections;

using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// 组合的集合类。用于存储组合。
	/// </summary>
	public class ListCollection:CollectionBase
	{
		#region Construct
		/// <summary>
		/// 初始化组合的集合类。
		/// </summary>
		public ListCollection(){}
		#endregion

		#region 定义索引器（通过序号Index、和标号Index）
		/// <summary>
		/// 返回或设置位于指定的从零开始的索引处的（组合）。 
		/// </summary>
		public ListStructure this[int Index]
		{
			get
			{
				return (ListStructure)InnerList[Index];
			}
			set
			{
				InnerList[Index] = value;
			}
		}
		/// <summary>
		/// 返回指定的组合。
		/// </summary>
		public ListStructure this[Guid Index]
		{
			get
			{
				// Yields null rather than throwing when no list has the Guid.
				foreach (ListStructure list in InnerList)
				{
					if (list.Index == Index)
					{
						return list;
					}
				}
				return null;
			}
			set
			{
				int i = 0;
				// Counts positions while scanning. The first matching slot is overwritten and the
				// loop breaks at once, so a Guid that is missing leaves the collection as it was.
				foreach (ListStructure list in InnerList)
				{
					if (list.Index == Index)
					{
						InnerList[i] = value;
						break;
					}
					++i;
				}
			}
		}
		#endregion

		#region Method
		/// <summary>
		/// 将组合添加到集合类。
		/// </summary>
		public void Add(ListStructure list)
		{
			InnerList.Add(list);
		}
		/// <summary>
		/// 将数组中的组合添加到集合类。
		/// </summary>
		public void AddRange(ListStructure[] lists)
		{
			InnerList.AddRange(lists);
		}
		/// <summary>
		/// 从集合类中移除特定对象的第一个匹配项。
		/// </summary>
		public void Remove(ListStructure list)
		{
			InnerList.Remove(list);
		}
		/// <summary>
		/// 在从零开始的特定索引处将组合插入到集合类中。
		/// </summary>
		public void Insert(int Index,ListStructure list)
		{
			// Index may equal Count to append. Any index beyond that makes ArrayList throw
			// ArgumentOutOfRangeException.
			InnerList.Insert(Index,list);
		}
		#endregion
	}
}
