/*
 * Holds horizontal and vertical tag references with a use flag for each. It persists them after a
 * version number in the order H_IsUse, horizontal tag ID, V_IsUse, vertical tag ID.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing.Imaging;

	[Serializable] 
	public class Prop_MoveOffset:IPersistentObject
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

		public Prop_MoveOffset()
		{
			// Both tags are created as NoFloat; LoadFromStream replaces only their IDs.
			this.H_VarTag =  new Prop_Tag( SupportDataTypes.NoFloat);
			this.V_VarTag = new Prop_Tag( SupportDataTypes.NoFloat);
		}


	#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int	Version;

			Version = reader.ReadInt32();
			H_IsUse = reader.ReadBoolean();
			H_VarTag.ID = reader.ReadGuid();
			V_IsUse = reader.ReadBoolean();
			V_VarTag.ID  = reader.ReadGuid();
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
