/*
 * Holds the scale settings for the circular dial: direction, line height, main and sub tick
 * counts, whether to show the perch tick, and one pen for each kind of tick. LoadFromStream and
 * SaveToStream use one fixed layout, so any field added to one must be added to the other at the
 * same position.
 */
using System;
using Vallera.DalmeRio.Property;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// <para class="zh-cn">圆形罗盘属性刻度。</para> 
	/// </summary>
	[Serializable()]
	public class Prop_Scale : IPersistentObject
	{
		/// <summary>
		/// <para class="zh-cn">刻度方向，表示左右双向、向左、向右。</para> 
		/// </summary>
		public Directions Direction;
		/// <summary>
		/// <para class="zh-cn">刻度高度。</para> 
		/// </summary>
		public int LineHeigth = 1;
		/// <summary>
		/// <para class="zh-cn">主刻度的刻度分级个数。</para> 
		/// </summary>
		public int MainScaleSum = 4;
		/// <summary>
		/// <para class="zh-cn">主刻度的刻度标记笔型属性。</para> 
		/// </summary>
		public Prop_Pen MainScaleColor = new Prop_Pen();
		/// <summary>
		/// <para class="zh-cn">副刻度的刻度分级个数。</para> 
		/// </summary>
		public int SubScaleSum = 3;
		/// <summary>
		/// <para class="zh-cn">副刻度的刻度标记笔型属性。</para> 
		/// </summary>
		public Prop_Pen SubScaleColor = new Prop_Pen();
		/// <summary>
		/// <para class="zh-cn">刻度的起始角或指向的正上方是否显示副刻度。</para> 
		/// </summary>
		public bool IsShowPerch = true;

        /// <summary>
        /// <para class="zh-cn">构造函数。</para> 
        /// </summary>
        public Prop_Scale()
		{
		}

		#region IPersistentObject 成员

        public void LoadFromStream(Vallera.DalmeRio.PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
		{
			// The leading version int is read but not checked, so every stream is read with this
			// layout.
			reader.ReadInt32();
			// The int is cast to Directions without a range check, so a value outside the enum is
			// still stored.
			this.Direction = (Directions)reader.ReadInt32();
			this.LineHeigth = reader.ReadInt32();
			this.MainScaleSum = reader.ReadInt32();
			this.SubScaleSum = reader.ReadInt32();
            // This is a single bool written by writer.Write(bool), not an int, which is why it is
            // read with ReadBoolean rather than ReadInt32.
            this.IsShowPerch = reader.ReadBoolean();

			// The two pens are stored after all the scalar values, even though MainScaleColor is
			// declared between the counts.
			this.MainScaleColor.LoadFromStream(reader, args);
			this.SubScaleColor.LoadFromStream(reader, args);
		}

		public void SaveToStream(Vallera.DalmeRio.PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write((int)this.Direction);
			writer.Write(this.LineHeigth);
			writer.Write(this.MainScaleSum);
			writer.Write(this.SubScaleSum);
            writer.Write(this.IsShowPerch);

			this.MainScaleColor.SaveToStream(writer, args);
			this.SubScaleColor.SaveToStream(writer, args);
		}
		#endregion
	}

}
