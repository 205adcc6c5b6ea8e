/*
 * Describes a tag-driven enable setting: whether it is used, which tag, a minimum and maximum
 * bound, and an Enabled flag. These are persisted after a version number in the order IsUse, tag
 * ID, MinValue, MaxValue, Enabled.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing.Imaging;
	using Vallera.DalmeRio.Converter;

	[Serializable] 
	public class Prop_Enable: IPersistentObject
	{   
		/// <summary>
		/// 開關名稱
		/// </summary>
		public Prop_Tag VarTag;

		public bool IsUse = false;
            
		/// <summary>
		/// 當傳入值小於指定的最小值時，disable 的設定
		/// </summary>
		public decimal MinValue = 0;

		/// <summary>
		///當傳入值大於指定的最大值時，disable 的設定 
		/// </summary>
		public decimal MaxValue = 0;

		/// <summary>
		/// true ==> 開啟，否則是關閉 
		/// </summary>
		public bool Enabled = false;

		public Prop_Enable()
		{
			// The tag keeps the NoFloat type set here; LoadFromStream only overwrites its ID.
			this.VarTag = new Prop_Tag( SupportDataTypes.NoFloat);
		}


	#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int	Version;

			// The version is read to move past it and is not checked.
			Version = reader.ReadInt32();
			IsUse = reader.ReadBoolean();
			VarTag.ID = reader.ReadGuid();
				MinValue = reader.ReadDecimal();
				MaxValue = reader.ReadDecimal();
			Enabled = reader.ReadBoolean();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write((int)2000);
			writer.Write( IsUse);
			writer.Write( VarTag.ID );

			writer.Write(MinValue);
			writer.Write(MaxValue);
			writer.Write( Enabled );                         
		}

	#endregion
			
	}
}
