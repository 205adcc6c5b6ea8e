using System;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// A horizontal limit line of a trend graph: drawn when IsUse, with its thickness and colour,
	/// at the value given by LimitSet.
	/// </summary>
	[Serializable]
	public class YLimitStructure : IPersistentObject
	{
		public bool IsUse = false;
		public int Thickness = 1;
		public Color LineColor = Color.Red;
		public LimitStructure LimitSet = new LimitStructure();

		public YLimitStructure()
		{
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			IsUse = reader.ReadBoolean();
			Thickness = reader.ReadInt32();
			LineColor = reader.ReadColor();
			LimitSet.LoadFromStream(reader, args);
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(IsUse);
			writer.Write(Thickness);
			writer.Write(LineColor);
			LimitSet.SaveToStream(writer, args);
		}
	}
}
