/*
 * Maps event IDs to Prop_Event objects in a Hashtable and persists the map through either
 * ISerializable or the PersistentWriter stream. Serialization stores a count, then Key_i and
 * Value_i pairs numbered in enumeration order. The stream form writes a version and a count, then
 * for each entry the key followed by that event's own block. Loading from a stream merges into the
 * current table and replaces entries whose ID is already present.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Collections; 
	using System.Runtime.Serialization;


	/// <summary>
	/// Component的事件表
	/// </summary>
	[Serializable]
	public class Prop_EventTable : System.Runtime.Serialization.ISerializable  , IPersistentObject
	{
		private Hashtable _table;	
    

		public Prop_EventTable()
		{
			_table = new Hashtable();
		}

		
		// 取回某一事件
		public Prop_Event GetEvent(string eventID)
		{
			// Returns null when the ID is absent, because the Hashtable indexer returns null for
			// missing keys.
			return (Prop_Event) _table[eventID];
		}

		// 加入某一事件
		public void AddEvent(string eventID, Prop_Event eventItem )
		{
			// Hashtable.Add throws ArgumentException if the ID is already present, so an existing
			// entry must be removed before it is added again.
			_table.Add(eventID, eventItem );
		}

		// 移除某一事件
		public void RemoveEvent(string eventID)
		{
			_table.Remove(eventID);
		}

		// 取得全部事件
		public Prop_Event[] GetAllEvents()
		{
			// 傳回物件陣列
			Prop_Event[] result = new Prop_Event[ _table.Values.Count ];
			// Hashtable returns Values in the same order as Keys, so positions here line up with
			// GetAllEventID as long as the table is unchanged.
			_table.Values.CopyTo( result, 0 );
			return result;
		}

		//是否有這個Key
		public bool ContainsKey( string eventID )
		{
			return _table.ContainsKey( eventID );
		}

		public string[] GetAllEventID()
		{
			string[] result = new string[ _table.Keys.Count  ];
			_table.Keys.CopyTo( result, 0 );
			return result;
		}            


 

		#region ISerializable 成員

		protected Prop_EventTable(SerializationInfo info, StreamingContext context)
		{
			int count = info.GetInt32("Count");

			this._table = new Hashtable();
			for( int i = 0; i<count; i++ )
			{
				string key = info.GetString("Key_" + i.ToString() );
				// 取回的型態是 object
				object tableValue = info.GetValue("Value_" + i.ToString(), typeof(Prop_Event) );
				this._table.Add( key, tableValue );
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// 4.儲存的成員數目
			info.AddValue("Version", 1000 );
			info.AddValue("Count", _table.Count );

			// 5.儲存其他的物件
			int index = 0;
			foreach( string key in this._table.Keys )
			{
				// Each value is taken from the same key's entry, so Key_i and Value_i belong
				// together, whatever order the Hashtable enumerates in.
				info.AddValue( "Key_" + index.ToString(), key );
				info.AddValue( "Value_" + index.ToString(), this._table[key] );
				index++;
			}
		}
		#endregion

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int	Version;

			Version = reader.ReadInt32();
			int eventCount = reader.ReadInt32();

			for( int i = 0; i< eventCount; i++ )
			{
				// The key is read before the event block because SaveToStream writes it first.
				string eventID = reader.ReadString();

				Prop_Event eventProp = new Prop_Event();
				eventProp.LoadFromStream( reader, args );

				// 如果重覆則加新的蓋過
				if( _table.ContainsKey( eventID ))
					_table[ eventID ] =eventProp;
				else
					_table.Add( eventID, eventProp );
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write((int)2000);

			// 儲存個數
			writer.Write( _table.Count );
			foreach( string key in this._table.Keys )
			{
				Prop_Event eventProp = (Prop_Event) _table[key];
				writer.Write( key );
				eventProp.SaveToStream( writer, args );
			}
		}
		#endregion
	}
}
