using System;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// One limit of a trend axis: Type 0 takes Constant, Type 1 reads the value of Tag.
	/// </summary>
	[Serializable]
	public class LimitStructure : IPersistentObject
	{
		public int Type = 0;
		public int Constant = 0;
		public Prop_Tag Tag = new Prop_Tag(SupportDataTypes.NoFloat);

		public LimitStructure()
		{
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			Type = reader.ReadInt32();
			Constant = reader.ReadInt32();
			Tag.ID = reader.ReadGuid();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(Type);
			writer.Write(Constant);
			writer.Write(Tag.ID);
		}
	}
}
