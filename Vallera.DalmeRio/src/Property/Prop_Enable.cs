/*
 * Persistent enable-condition settings: a use flag, a variable tag limited to non-float types,
 * decimal minimum and maximum values, and an Enabled flag. SaveToStream writes version 2000
 * followed by the fields in a fixed order, and LoadFromStream reads them in that same order.
 */
using System;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// PropEnable 的摘要描述。
	/// </summary>
	[Serializable]
	public class Prop_Enable : IPersistentObject
	{
        /// <summary>
        /// 是否使用
        /// </summary>
        public bool IsUse;
        /// <summary>
        /// 變數名稱
        /// </summary>
		public Prop_Tag VarTag;
        /// <summary>
        /// 比較的最小值
        /// </summary>
        public decimal MinValue ;
        /// <summary>
        /// 比較的最大值
        /// </summary>
        public decimal MaxValue ;
        /// <summary>
        /// 物件開關控制
        /// </summary>
		public bool Enabled;
		/// <summary>
		/// Prop_Enable建構函數
		/// </summary>
		public Prop_Enable()
		{
			// VarTag is created here because LoadFromStream only assigns its ID and never creates
			// the tag.
			VarTag = new Prop_Tag(SupportDataTypes.NoFloat);
		}
		#region IPersistentObject Members

		public void LoadFromStream(PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
		{
			/// 版本
			int version = reader.ReadInt32();			
			IsUse = reader.ReadBoolean();
			// Only the tag's Guid is stored, so the tag's other settings come from the
			// constructor.
			VarTag.ID = reader.ReadGuid();
			MinValue = reader.ReadDecimal();	
			MaxValue = reader.ReadDecimal();	
			Enabled = reader.ReadBoolean();
		}

		public void SaveToStream(PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
		{
			/// 版本
			writer.Write(2000);// 1.1.1版		
			writer.Write(IsUse);		
			writer.Write(VarTag.ID);
			writer.Write(MinValue);	
			writer.Write(MaxValue);	
			writer.Write(Enabled);
		}

		#endregion
	}
}
