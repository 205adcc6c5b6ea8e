using System;
using System.Drawing;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Settings of a numeric array: the start variable, how the numbers are shown, the grid line
	/// colour and the row and column counts. With IsEqualColumnSize/IsEqualRowSize the cells share
	/// the width/height equally; otherwise the component keeps its own cell sizes.
	/// </summary>
	public class Prop_NumericArray : IPersistentObject
	{
		public Prop_Tag PropTag = new Prop_Tag(SupportDataTypes.All);
		public int DataShowMode = 0;
		public NumericDisplayType DisplayType;
		public bool FillZero = false;
		public int NumericLength = 4;
		public int DotSite = 0;
		public bool IsReadOnly = false;
		public Color LineColor = Color.White;
		public int RowCount = 3;
		public int ColumnCount = 3;
		public bool IsEqualRowSize = true;
		public bool IsEqualColumnSize = true;

		public Prop_NumericArray()
		{
		}

		#region IPersistentObject 成員

		/// <summary>
		/// Reads the fields in the order SaveToStream writes them.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			PropTag.ID = reader.ReadGuid();
			PropTag.Name = reader.ReadString();
			DataShowMode = reader.ReadInt32();
			DisplayType = (NumericDisplayType)reader.ReadInt32();
			FillZero = reader.ReadBoolean();
			NumericLength = reader.ReadInt32();
			DotSite = reader.ReadInt32();
			IsReadOnly = reader.ReadBoolean();
			LineColor = reader.ReadColor();
			RowCount = reader.ReadInt32();
			ColumnCount = reader.ReadInt32();
			IsEqualRowSize = reader.ReadBoolean();
			IsEqualColumnSize = reader.ReadBoolean();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(PropTag.ID);
			writer.Write(PropTag.Name);
			writer.Write(DataShowMode);
			writer.Write((int)DisplayType);
			writer.Write(FillZero);
			writer.Write(NumericLength);
			writer.Write(DotSite);
			writer.Write(IsReadOnly);
			writer.Write(LineColor);
			writer.Write(RowCount);
			writer.Write(ColumnCount);
			writer.Write(IsEqualRowSize);
			writer.Write(IsEqualColumnSize);
		}

		#endregion
	}
}
