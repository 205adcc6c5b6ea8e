namespace Vallera.DalmeRio.Property
{
	using System;

	/// <summary>
	/// Scales the component by the values of two integer tags, horizontal and vertical, each with
	/// its own on/off flag (the counterpart of Prop_MoveOffset).
	/// </summary>
	[Serializable]
	public class Prop_SizeOffset : IPersistentObject
	{
		public Prop_Tag H_VarTag;
		public Prop_Tag V_VarTag;
		public bool H_IsUse = false;
		public bool V_IsUse = false;

		public Prop_SizeOffset()
		{
			this.H_VarTag = new Prop_Tag(SupportDataTypes.NoFloat);
			this.V_VarTag = new Prop_Tag(SupportDataTypes.NoFloat);
		}

		#region IPersistentObject 成員

		/// <summary>
		/// Version, then each axis as its flag followed by its tag ID, horizontal first.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			H_IsUse = reader.ReadBoolean();
			H_VarTag.ID = reader.ReadGuid();
			V_IsUse = reader.ReadBoolean();
			V_VarTag.ID = reader.ReadGuid();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write((int)2000);
			writer.Write(H_IsUse);
			writer.Write(H_VarTag.ID);
			writer.Write(V_IsUse);
			writer.Write(V_VarTag.ID);
		}

		#endregion
	}
}
