/*
 * Holds the settings of one set of axis ticks and their grid lines, and persists them as a fixed
 * sequence: a leading int, then the nine fields in declaration order. LoadFromStream reads the
 * same sequence back. A field added to one method must go at the same position in the other, or
 * every later value is misread.
 */
using System;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// The major or minor ticks of a trend axis: Count ticks of Length pixels, and optional grid
	/// lines through them.
	/// </summary>
	[Serializable]
	public class ScaleStructure : IPersistentObject
	{
		public bool IsUse = true;
		public int Count = 5;
		public int Length = 5;
		public int Thickness = 1;
		public Color LineColor = Color.Black;
		public bool IsUseGridLine = false;
		public Color GridLineColor = Color.Gray;
		public LineStyles GridLineStyle = LineStyles.Solid;
		public int GridLineThickness = 1;

		public ScaleStructure()
		{
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			IsUse = reader.ReadBoolean();
			Count = reader.ReadInt32();
			Length = reader.ReadInt32();
			Thickness = reader.ReadInt32();
			LineColor = reader.ReadColor();
			IsUseGridLine = reader.ReadBoolean();
			GridLineColor = reader.ReadColor();
			// The line style is stored as its int value and cast back, so renumbering LineStyles
			// changes what old files load as.
			GridLineStyle = (LineStyles)reader.ReadInt32();
			GridLineThickness = reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(IsUse);
			writer.Write(Count);
			writer.Write(Length);
			writer.Write(Thickness);
			writer.Write(LineColor);
			writer.Write(IsUseGridLine);
			writer.Write(GridLineColor);
			writer.Write((int)GridLineStyle);
			writer.Write(GridLineThickness);
		}
	}
}
