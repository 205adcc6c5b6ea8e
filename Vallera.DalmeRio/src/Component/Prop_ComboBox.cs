/*
 * Holds the combo box settings for a connection view: the visible list count and two text styles.
 * They are persisted as a version int, the count and then both text blocks, and this order must be
 * the same when saving and loading.
 */
using System.Drawing;
using Vallera.DalmeRio.Property;


namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// <para class="zh-cn">连接视图属性组合框。</para> 
	/// </summary>
	public class Prop_ComboBox : IPersistentObject
	{
		/// <summary>
		/// <para class="zh-cn">下拉列表中可见的列表项个数。</para> 
		/// </summary>
		public int ListCount = 5;
		/// <summary>
		/// <para class="zh-cn">控件的文本属性。</para> 
		/// </summary>
		public Prop_Text Text = new Prop_Text();
		/// <summary>
		/// <para class="zh-cn">列表项备选文本属性。</para> 
		/// </summary>
		public Prop_Text ChoiceText = new Prop_Text();

		public Prop_ComboBox()
		{
			// These colours are only defaults; LoadFromStream replaces them with whatever Text
			// reads from the stream.
			this.Text.BackColor = System.Drawing.Color.White;
			this.Text.ForeColor = System.Drawing.Color.Black;
		}

		#region IPersistentObject 成员

        public void LoadFromStream(Vallera.DalmeRio.PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
		{
			// The version int written as 2000 by SaveToStream is read here but does not change how
			// the rest is read.
			reader.ReadInt32();
			this.ListCount = reader.ReadInt32();

			this.Text.LoadFromStream(reader, args);
			this.ChoiceText.LoadFromStream(reader, args);
		}

		public void SaveToStream(Vallera.DalmeRio.PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(this.ListCount);

			this.Text.SaveToStream(writer, args);
			this.ChoiceText.SaveToStream(writer, args);
		}

		#endregion
	}

}
