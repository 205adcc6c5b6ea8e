/*
 * Keeps RecordStructure objects in CollectionBase's ArrayList and looks them up by position, by
 * Guid Index or by DataName. Guid lookups stop at the first match, while GetSameRecord gathers
 * every record with a given name, so names may repeat. Removal by Guid first finds the object
 * through the Guid indexer.
 */
using System;
using System.Collections;

using Vallera.AnalyseRPFile.Define;

namespace Vallera.AnalyseRPFile
{
	[Serializable]
	/// <summary>
	/// 记录的集合类。用于存储记录。
	/// </summary>
	public class RecordCollection : CollectionBase
	{
		#region Construct
		/// <summary>
		/// 初始化记录的集合类。用于存储记录。
		/// </summary>
		public RecordCollection() { }
		#endregion

		#region 定义索引器（通过序号Index、和标号Index）
		/// <summary>
		/// 返回或设置位于指定的从零开始的索引处的（记录）。
		/// </summary>
		public RecordStructure this[int Index]
		{
			get
			{
				return (RecordStructure)InnerList[Index];
			}
			set
			{
				InnerList[Index] = value;
			}
		}
		/// <summary>
		/// 返回指定的记录。
		/// </summary>
		public RecordStructure this[Guid Index]
		{
			get
			{
				// Returns null when no record carries the Guid.
				foreach (RecordStructure record in InnerList)
				{
					if (record.Index == Index)
					{
						return record;
					}
				}
				return null;
			}
			set
			{
				int i = 0;
				foreach (RecordStructure record in InnerList)
				{
					if (record.Index == Index)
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
		/// 将记录添加到集合类。
		/// </summary>
		public void Add(RecordStructure data)
		{
			InnerList.Add(data);
		}
		/// <summary>
		/// 将数组中的记录添加到集合类。
		/// </summary>
		public void AddRange(RecordStructure[] data)
		{
			InnerList.AddRange(data);
		}
		/// <summary>
		/// 从集合类中移除特定对象的第一个匹配项。
		/// </summary>
		public void Remove(RecordStructure data)
		{
			InnerList.Remove(data);
		}
		/// <summary>
		/// 从集合类中移除特定对象的第一个匹配项。
		/// </summary>
		public void Remove(Guid Index)
		{
			// When no record matches, null is passed on, and ArrayList.Remove then removes the
			// first null entry if there is one, otherwise nothing.
			InnerList.Remove(this[Index]);
		}
		/// <summary>
		/// 在从零开始的特定索引处将记录插入到集合类中。
		/// </summary>
		public void Insert(int index, RecordStructure data)
		{
			InnerList.Insert(index, data);
		}
		/// <summary>
		/// 得到相同名称的记录
		/// </summary>
		public ArrayList GetSameRecord(string RecordName)
		{
			// Builds a new list on each call, in collection order. It is empty, not null, when no
			// name matches, and changing it does not change this collection.
			ArrayList list = new ArrayList();
			foreach (RecordStructure data in InnerList)
			{
				if (data.DataName == RecordName)
				{
					list.Add(data);
				}
			}
			return list;
		}
		/// <summary>
		/// 确认集合类中是否包含特定记录的值。
		/// </summary>
		public bool Contains(string RecordName)
		{
			foreach (RecordStructure data in InnerList)
			{
				if (data.DataName == RecordName)
				{
					return true;
				}
			}
			return false;
		}

		#endregion
	}
}
