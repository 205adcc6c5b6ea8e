/*
 * Holds the layout of a data sampling table: the row height, the sampled tag, the title-row and
 * selected-row brushes, and an ordered list of column entries. The constructor sets up three
 * default columns, Date, Time and one sampled-value column, each with a fresh GUID and
 * white-on-black colours. LoadFromStream and SaveToStream read and write the same sequence of
 * fields, with the column count placed ahead of the columns, so the two methods must stay in the
 * same order.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Vallera.DalmeRio.Property
{
    //=====================================================================
    // Contain columns structure informaton(DataSamplingControl)
    //=====================================================================
    [Serializable]
    public class Prop_DataSampling
    {
        public int RowHeight;
        public Prop_Brush TitleRowColor = new Prop_Brush();
        public Prop_Brush SelectRowColor = new Prop_Brush();
        public Guid SamplingTag = Guid.Empty;
        /// <summary>
        /// This is an untyped list, but the load and save code treat every element as a
        /// SamplingColumnStructure, so any other element type fails the foreach cast in
        /// SaveToStream.
        /// </summary>
        public ArrayList ColumnStructure = new ArrayList();

        public Prop_DataSampling()
        {
            // Only the title row gets explicit colours here, so SelectRowColor keeps the
            // Prop_Brush defaults.
            TitleRowColor.BackColor = Color.Black;
            TitleRowColor.ForeColor = Color.White;

            SamplingColumnStructure structure = new SamplingColumnStructure();

            structure.Index = Guid.NewGuid();
            structure.FieldType = ColumnType.Date;
            structure.FieldWidth = 100;
            structure.ColumnColor.BackColor = Color.Black;
            structure.ColumnColor.ForeColor = Color.White;
            structure.TitleRow.Text[0] = "Date";
            ColumnStructure.Add(structure);

            structure = new SamplingColumnStructure();
            structure.Index = Guid.NewGuid();
            structure.FieldType = ColumnType.Time;
            structure.FieldWidth = 100;
            structure.ColumnColor.BackColor = Color.Black;
            structure.ColumnColor.ForeColor = Color.White;
            structure.TitleRow.Text[0] = "Time";
            ColumnStructure.Add(structure);

            structure = new SamplingColumnStructure();
            structure.Index = Guid.NewGuid();
            structure.FieldType = ColumnType.DataSampling;
            structure.FieldWidth = 50;
            structure.ColumnColor.BackColor = Color.Black;
            structure.ColumnColor.ForeColor = Color.White;
            structure.TitleRow.Text[0] = "Tag0";
            // The sampled-value column is narrower, at 50, and is the only default column that
            // sets DotSite.
            structure.DotSite = 0;
            ColumnStructure.Add(structure);
        }

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The leading 2000 written by SaveToStream is read here and ignored.
            reader.ReadInt32();
            RowHeight = reader.ReadInt32();
            SamplingTag = reader.ReadGuid();
            TitleRowColor.LoadFromStream(reader, args);
            SelectRowColor.LoadFromStream(reader, args);
            int li_Count = reader.ReadInt32();
            // A new list replaces the constructor's default columns, so a stored count of 0 leaves
            // no columns at all.
            ColumnStructure = new ArrayList();
            for (int i = 0; i < li_Count; i++)
            {
                SamplingColumnStructure structure = new SamplingColumnStructure();
                structure.LoadFromStream(reader, args);
                ColumnStructure.Add(structure);
            }
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(RowHeight);
            writer.Write(SamplingTag);
            TitleRowColor.SaveToStream(writer, args);
            SelectRowColor.SaveToStream(writer, args);
            // The count is written before the columns so that LoadFromStream knows how many
            // entries to read.
            writer.Write(ColumnStructure.Count);
            foreach (SamplingColumnStructure structure in ColumnStructure)
            {
                structure.SaveToStream(writer, args);
            }
        }
    }
}
