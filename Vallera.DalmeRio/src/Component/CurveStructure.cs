/*
 * Holds the settings of one curve (its tag, trend index, and line and point drawing style)
 * together with paired X/Y sample values, and saves and loads them through the persistent stream.
 * LoadFromStream reads the fields in exactly the order SaveToStream writes them. A field added to
 * one method must therefore be added to the other at the same position.
 */
using System;
using System.Drawing;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// One curve of a trend graph: its sampling source (XYChartTag, TrendIndex), how it is drawn,
	/// and the five sample points shown at design time.
	/// </summary>
	[Serializable]
	public class CurveStructure : IPersistentObject
	{
		public Prop_Tag XYChartTag = new Prop_Tag(SupportDataTypes.All);
		public int TrendIndex = 0;
		public ChartType ChartTypes = ChartType.Curve;
		public LineStyles LineStyle = LineStyles.Solid;
		public int Thickness = 1;
		public Color LineColor = Color.Blue;
		public bool IsDrawLine = true;
		public PointStyle PointStyle = PointStyle.Circle;
		public Color PointColor = Color.Red;
		public int PointWidth = 5;
		public int PointHeight = 5;
		public bool PointIsSpread = false;
		public bool IsDrawPoints = false;
		/// <summary>
		/// Saving takes its count from XPointValues.Length and indexes YPointValues with the same
		/// i, so YPointValues must be at least as long as XPointValues.
		/// </summary>
		public int[] XPointValues = new int[5];
		public int[] YPointValues = new int[5];

		public CurveStructure()
		{
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			// Only the tag's ID is stored for the curve's tag, unlike Prop_NumericArray, which
			// also writes its tag name.
			XYChartTag.ID = reader.ReadGuid();
			TrendIndex = reader.ReadInt32();
			ChartTypes = (ChartType)reader.ReadInt32();
			LineStyle = (LineStyles)reader.ReadInt32();
			Thickness = reader.ReadInt32();
			LineColor = reader.ReadColor();
			IsDrawLine = reader.ReadBoolean();
			PointStyle = (PointStyle)reader.ReadInt32();
			PointColor = reader.ReadColor();
			PointWidth = reader.ReadInt32();
			PointHeight = reader.ReadInt32();
			PointIsSpread = reader.ReadBoolean();
			IsDrawPoints = reader.ReadBoolean();
			int count = reader.ReadInt32();
			// Both arrays are reallocated to the stored count, so a loaded curve can hold a number
			// of points other than five; the values come as interleaved X, Y pairs.
			XPointValues = new int[count];
			YPointValues = new int[count];
			for (int i = 0; i < count; i++)
			{
				XPointValues[i] = reader.ReadInt32();
				YPointValues[i] = reader.ReadInt32();
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(XYChartTag.ID);
			writer.Write(TrendIndex);
			writer.Write((int)ChartTypes);
			writer.Write((int)LineStyle);
			writer.Write(Thickness);
			writer.Write(LineColor);
			writer.Write(IsDrawLine);
			writer.Write((int)PointStyle);
			writer.Write(PointColor);
			writer.Write(PointWidth);
			writer.Write(PointHeight);
			writer.Write(PointIsSpread);
			writer.Write(IsDrawPoints);
			writer.Write(XPointValues.Length);
			for (int i = 0; i < XPointValues.Length; i++)
			{
				writer.Write(XPointValues[i]);
				writer.Write(YPointValues[i]);
			}
		}
	}
}
