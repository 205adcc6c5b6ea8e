/*
 * Stores an event's name and macro code and supports two persistence paths. The PersistentWriter
 * stream puts a version int before the two strings, while .NET ISerializable stores the values
 * under named keys.
 */
namespace Vallera.DalmeRio.Property
{
	using System;

	/// <summary>
	/// EventProperty 的摘要描述。
	/// </summary>
	[Serializable]
	public class Prop_Event : IPersistentObject  , System.Runtime.Serialization.ISerializable
	{
		public string Name = "";
		public string MacroCode = "";

		public Prop_Event()
		{
		}

		public Prop_Event(string name )
		{
			this.Name = name;
		}

 
		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int	Version;

			Version = reader.ReadInt32();

			this.Name = reader.ReadString();
			this.MacroCode = reader.ReadString();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write((int)2000);

			writer.Write( this.Name );
			writer.Write( this.MacroCode );
		}
		#endregion

		// 做序列化
		protected Prop_Event(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only the Name and MacroCode keys are read back; the Version key written by
			// GetObjectData is not used here.
			this.Name = info.GetString("Name");
			this.MacroCode = info.GetString("MacroCode");
		}
		#region ISerializable 成員

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			int version;

			version = 1000;
			info.AddValue("Version", version);
			info.AddValue("Name", this.Name );
			info.AddValue("MacroCode", this.MacroCode );
		}



		#endregion
	}
}
