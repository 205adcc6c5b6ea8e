/*
 * Stores a table's grid settings: equal column and row sizing, line color, and column and row
 * counts. They persist as version marker 1000 followed by the five fields in the same order on
 * save and load.
 */
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Property;


namespace Vallera.DalmeRio.Component
{
	public class Prop_Table : IPersistentObject
	{
		public bool IsEqualColumnSize = true;
		public bool IsEqualRowSize	  = true;
		public Color LineColor		  = Color.White;
		/// <summary>
		/// A new table starts with 4 columns and 3 rows.
		/// </summary>
		public int ColumnCount		  = 4;
		public int RowCount			  = 3;

		public Prop_Table()
		{
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			BinaryReader r = reader;
			int version = r.ReadInt32();
			this.IsEqualColumnSize = r.ReadBoolean();
			this.IsEqualRowSize = r.ReadBoolean();
			this.LineColor = reader.ReadColor();
			this.ColumnCount = r.ReadInt32();
			this.RowCount = r.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			BinaryWriter w = writer;
			w.Write(1000);
			w.Write(this.IsEqualColumnSize);
			w.Write(this.IsEqualRowSize);
			writer.Write(this.LineColor);
			w.Write(this.ColumnCount);
			w.Write(this.RowCount);
		}

	}
}
