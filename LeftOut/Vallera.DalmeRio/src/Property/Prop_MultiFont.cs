/*
 * Keeps ten fonts and ten alignments, which start as one shared Courier New font and MiddleCenter,
 * and persists each array as a count followed by its items.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;

	/// <summary>
	/// 多顏色文字時使用
	/// </summary>
	[Serializable]
	public class Prop_MultiFont : IPersistentObject
	{
		private static Font _DefaultFont = new Font("Courier New", 12);
		public Font[] Fonts = new Font[10];
		public ContentAlignment[] Aligns = new ContentAlignment[10];

		public Prop_MultiFont()
		{
			// Every slot refers to the same static Font object, not to a copy.
			for(int i =0;i<this.Fonts.Length;i++)
				Fonts[i] = _DefaultFont;

			for(int i =0;i<this.Aligns.Length;i++)
				Aligns[i] = ContentAlignment.MiddleCenter;
		}

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32(); // 版本號碼，目前沒有用到

			int count = reader.ReadInt32();
			// The arrays are never resized: the stored count must be at most ten, and entries past
			// it keep their current values.
			for(int i =0;i<count;i++)
				Fonts[i] = reader.ReadFont();

			count = reader.ReadInt32();
			for(int i =0;i<count;i++)
				Aligns[i]= (ContentAlignment)reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);

			writer.Write(Fonts.Length);
			foreach(Font o in Fonts)
				writer.Write( o );

			writer.Write(Aligns.Length);
			foreach(ContentAlignment o in Aligns)
				writer.Write( (int)o );
		}

		#endregion
	}
}
