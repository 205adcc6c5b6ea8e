using System;
using System.Collections ;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// 它是提供Hashtable的功能給物件事件儲存用
	/// </summary>
	public class Prop_EventTable : IPersistentObject 
	{
		private Hashtable _table;
		
		/// <summary>
		/// 建構式
		/// </summary>
		public Prop_EventTable()
		{
			this._table = new Hashtable();
		}
		
		/// <summary>
		/// 取出一個事件
		/// </summary>
		/// <param name="eventID"></param>
		/// <returns></returns>
		public Prop_Event GetEvent(string eventID)
		{
			// Returns null for an unknown ID, because a Hashtable indexer does not throw on a
			// missing key.
			return (Prop_Event) this._table[eventID];
		}

		/// <summary>
		/// 加入一個事件
		/// </summary>
		/// <param name="eventID"></param>
		/// <param name="eventItem"></param>
		public void AddEvent(string eventID, Prop_Event eventItem)
		{
			// Throws if the ID is already present. Use the indexer path in LoadFromStream to
			// overwrite instead.
			this._table.Add(eventID,eventItem);
		}
		
		/// <summary>
		/// 移除一個事件
		/// </summary>
		/// <param name="eventID"></param>
		public void RemoveEvent(string eventID)
		{
			this._table.Remove(eventID);
		}

		/// <summary>
		/// 取得全部事件
		/// </summary>
		/// <returns></returns>
		public Prop_Event[] GetAllEvents()
		{
			// Hashtable order is not defined, so the order of the returned array is not fixed.
			Prop_Event[] propArr = new Prop_Event[this._table.Values.Count];
			this._table.Values.CopyTo(propArr,0);
			return propArr;
		}

		/// <summary>
		/// 是否存在一個事件(屬性)
		/// </summary>
		/// <param name="eventID"></param>
		/// <returns></returns>
		public bool ContainsKey(string eventID)
		{
			return this._table.ContainsKey(eventID);
		}
		
		/// <summary>
		/// 取得所有事件ID
		/// </summary>
		/// <returns></returns>
		public string[] GetAllEventID()
		{
			string[] keys = new string[this._table.Keys.Count];
			this._table.Keys.CopyTo(keys,0);
			return keys ;
		}

		#region 序列化執行詳情
		/// <summary>
		/// 針對序列化的實現
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected Prop_EventTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			// Serialization stores the entries as Count followed by Key_i and Value_i pairs,
			// indexed from 0.
			int count = info.GetInt32("Count");
			this._table = new Hashtable();
			for (int i=0;i<count;i++)
			{
				string key = info.GetString("Key_"+i);
				object val = info.GetValue("Value_"+i,typeof(Prop_Event));
				this._table.Add(key,val);
			}
		}
		#endregion

		#region 同時儲存的方式
		/// <summary>
		/// 從串流中載入
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="args"></param>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();	//版本號碼
			int count = reader.ReadInt32();
			for(int i=0;i<count;i++)
			{
				string key = reader.ReadString();
				Prop_Event val = new Prop_Event();
				val.LoadFromStream(reader,args);
				// Loaded entries replace existing IDs instead of throwing, so events that exist by
				// default can be overwritten.
				if (this._table.ContainsKey(key))
				{
					this._table[key] = val;
				}
				else
				{
					this._table.Add(key,val);
				}
			}
		}

		/// <summary>
		/// 儲存至串流中
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="args"></param>
		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Each entry is written as the key followed by the event data. The count comes first
			// so the reader knows how many pairs follow.
			writer.Write(2000);	//版本號碼
			writer.Write(this._table.Count);
			foreach (string key in this._table.Keys)
			{
				Prop_Event val = (Prop_Event) this._table[key];
				writer.Write(key);
				val.SaveToStream(writer,args);
			}
		}
		#endregion
	}
}
