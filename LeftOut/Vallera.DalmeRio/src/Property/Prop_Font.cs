/*
 * Holds a text font and an alignment and persists them after a version number, with the alignment
 * stored as its integer value.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;

	/// <summary>
	/// FontProperty 的摘要描述。
	/// </summary>
	[Serializable]
	public class Prop_Font : IPersistentObject
	{
		private static Font _DefaultFont = new Font("新細明體", 12);
		/// <summary>
		/// Every new instance starts with the same static default Font object, so disposing it
		/// through one instance affects all others still using it.
		/// </summary>
		public Font Font = _DefaultFont ;
			
		public ContentAlignment Align = ContentAlignment.MiddleCenter;

		public Prop_Font()
		{

		}

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32(); // 版本號碼，目前沒有用到

			Font = reader.ReadFont();
			Align = (ContentAlignment)reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);

			writer.Write( Font );
			writer.Write( (int)Align );
		}

		#endregion
	}
}
