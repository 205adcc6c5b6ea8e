/*
 * Holds a text box's data settings and saves and loads them in one fixed order through the
 * IPersistentObject stream methods. These are the bound tag, character format, trigger type and
 * tag, star display flag, read-only flag and object colors. LoadFromStream must read fields in
 * exactly the order SaveToStream writes them, ending with the nested color object's own block.
 */
using System;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for Prop_TextBox.
	/// </summary>
	[Serializable]
	public class Prop_TextBox:IPersistentObject
	{
		public CharFormat CharFormat;
		public DetonateType DetonateType;
		/// <summary>
		/// Accepts bit, char, byte, int, word, dword, long and float tags; string is not in the
		/// set.
		/// </summary>
		public Vallera.DalmeRio.Property.Prop_Tag Tag = 
			new Vallera.DalmeRio.Property.Prop_Tag(
			Vallera.DalmeRio.Property.SupportDataTypes.Bit |
			Vallera.DalmeRio.Property.SupportDataTypes.Char |
			Vallera.DalmeRio.Property.SupportDataTypes.Byte |
			Vallera.DalmeRio.Property.SupportDataTypes.Int |
			Vallera.DalmeRio.Property.SupportDataTypes.Word |
			Vallera.DalmeRio.Property.SupportDataTypes.DWord |
			Vallera.DalmeRio.Property.SupportDataTypes.Long |
			Vallera.DalmeRio.Property.SupportDataTypes.Float
			);
		/// <summary>
		/// Same type set as Tag. For both tags only the ID is saved, not the rest of the tag.
		/// </summary>
		public Vallera.DalmeRio.Property.Prop_Tag DetonateTag = 
			new Vallera.DalmeRio.Property.Prop_Tag(
			Vallera.DalmeRio.Property.SupportDataTypes.Bit |
			Vallera.DalmeRio.Property.SupportDataTypes.Char |
			Vallera.DalmeRio.Property.SupportDataTypes.Byte |
			Vallera.DalmeRio.Property.SupportDataTypes.Int |
			Vallera.DalmeRio.Property.SupportDataTypes.Word |
			Vallera.DalmeRio.Property.SupportDataTypes.DWord |
			Vallera.DalmeRio.Property.SupportDataTypes.Long |
			Vallera.DalmeRio.Property.SupportDataTypes.Float
			);
		public bool IsUseStarShow=false;
		public Prop_TextBox()
		{}

		public Vallera.DalmeRio.Property.Prop_Text ObjectColor=new Vallera.DalmeRio.Property.Prop_Text();
		/// <summary>
		/// Starts read-only until a loaded stream or a caller changes it.
		/// </summary>
		public bool IsReadOnly=true;

		#region IPersistentObject 成員

		public void LoadFromStream(Vallera.DalmeRio.PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
		{
			// Reading the version keeps the stream position in step; the fields then follow the
			// order SaveToStream writes.
			int FunVersion=reader.ReadInt32();

			this.Tag.ID=reader.ReadGuid();
			this.CharFormat=(CharFormat)reader.ReadInt32();
			this.DetonateType=(DetonateType)reader.ReadInt32();
			this.DetonateTag.ID=reader.ReadGuid();
			this.IsUseStarShow=reader.ReadBoolean();
			this.IsReadOnly=reader.ReadBoolean();
			// The color object reads its own block last, matching the save order.
			this.ObjectColor.LoadFromStream(reader,args);
		}

		public void SaveToStream(Vallera.DalmeRio.PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
		{
			// Version marker written ahead of the fields; LoadFromStream reads it first.
			const int FunVersion=2000;
			writer.Write(FunVersion);
			writer.Write(Tag.ID);
			writer.Write((int)this.CharFormat);
			writer.Write((int)this.DetonateType);
			writer.Write(this.DetonateTag.ID);
			writer.Write(this.IsUseStarShow);
			writer.Write(this.IsReadOnly);
			this.ObjectColor.SaveToStream(writer,args);


		}

		#endregion
	}
}
