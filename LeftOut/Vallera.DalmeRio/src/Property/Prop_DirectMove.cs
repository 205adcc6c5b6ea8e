/*
 * Holds two tag references for horizontal and vertical movement and persists them as a version
 * number followed by the two tag IDs. The H_IsUse and V_IsUse flags are not written or read, so
 * they keep their current values through a load.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing.Imaging;
	using Vallera.DalmeRio.Converter;

	[Serializable] 
	public class Prop_DirectMove: IPersistentObject
	{   
		/// <summary>
		/// 水平變數名稱
		/// </summary>
		public Prop_Tag H_VarTag;
		/// <summary>
		/// 垂直變數名稱
		/// </summary>
		public Prop_Tag V_VarTag;

		/// <summary>
		/// 是否使用水平變數
		/// </summary>
		public bool H_IsUse = false;
		/// <summary>
		/// 是否使用垂直變數
		/// </summary>
		public bool V_IsUse =false ;

		public Prop_DirectMove()
		{
			// Both tags are created as SupportDataTypes.NoFloat, and loading replaces only their
			// ID, not the type.
			this.H_VarTag = new Prop_Tag(SupportDataTypes.NoFloat);
			this.V_VarTag = new Prop_Tag(SupportDataTypes.NoFloat);
		}


	#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int	Version;

			Version = reader.ReadInt32();
			H_VarTag.ID = reader.ReadGuid();
			V_VarTag.ID = reader.ReadGuid();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write((int)2000);
			writer.Write(H_VarTag.ID);
			writer.Write(V_VarTag.ID);
		}
	#endregion
			
	}
}
