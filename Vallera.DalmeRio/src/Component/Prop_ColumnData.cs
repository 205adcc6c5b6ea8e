/*
 * Persisted settings for one column: its width, header text alignment, draw type and four arrays,
 * which hold names, per-cell text alignments, text styles and images. SaveToStream writes version
 * 2000 and the scalar fields, then writes each array as a length prefix followed by its elements.
 * LoadFromStream reads in that same order and reallocates each array to the stored length. The
 * arrays start empty rather than null, so a fresh object saves four zero lengths.
 */
using Vallera.DalmeRio.Property;
using System.IO;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
    [System.Serializable]
    public class Prop_ColumnData : IPersistentObject
    {
        public int Width;
        public ContentAlignment ColumnTextAlign=ContentAlignment.MiddleCenter;
        public DrawType DrawType;

        //如果改成Nullable Type, 不要影響其他地方的程式
        public string[] Name=new string[]{};
        public ContentAlignment[] GridTextAlign=new ContentAlignment[]{};
        public Prop_Text[] TextColor=new Prop_Text[]{};
        public Image[] Image = new Image[] {};

		public Prop_ColumnData()
		{
		}

        /// <summary>
        /// The version number is read but never changes how the rest of the record is read.
        /// </summary>
        public void LoadFromStream(PersistentReader reader,PersistentArgs args)
        {
            int version = reader.ReadInt32();
            Width = reader.ReadInt32();
            ColumnTextAlign=(ContentAlignment)reader.ReadInt32();
            DrawType=(DrawType)reader.ReadInt32();


            // Name
            int Length = reader.ReadInt32();
            // A stored length of 0 gives an empty array, which matches the initial state.
            this.Name = new string[Length];
            for (int i = 0; i < Length; i++)
            {

                    this.Name[i] = reader.ReadString();

            }

            // GridTextAlign
            Length = reader.ReadInt32();
            this.GridTextAlign = new ContentAlignment[Length];
            for (int i = 0; i < Length; i++)
            {
                this.GridTextAlign[i] = (ContentAlignment)reader.ReadInt32();
            }

            // TextColor
            Length = reader.ReadInt32();
            this.TextColor = new Prop_Text[Length];
            for (int i = 0; i < Length; i++)
            {
                Prop_Text Data = new Prop_Text();
                // Each Prop_Text reads its own nested record using the same args.
                Data.LoadFromStream(reader, args);
                this.TextColor[i] = Data;
            }

            // Image
            Length = reader.ReadInt32();
            this.Image = new Image[Length];
            for (int i = 0; i < Length; i++)
            {
                this.Image[i] =reader.ReadImage();
            }
        }
        public void SaveToStream(PersistentWriter writer,PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(Width);
            writer.Write((int)ColumnTextAlign);
            writer.Write((int)DrawType);

            // Name
            writer.Write(Name.Length);
            // A null name is written as "", so it comes back as an empty string after loading.
            foreach (string Data in Name)
            {
                // 如果Data修改成string型別, 考慮Null的情形
                if (Data == null)
                {
                    writer.Write("");
                }
                else
                {
                    writer.Write(Data);
                }
            }

            // GridTextAlign
            writer.Write(GridTextAlign.Length);
            foreach (ContentAlignment Data in GridTextAlign)
            {
                writer.Write((int)Data);
            }

            // TextColor
            writer.Write(TextColor.Length);
            foreach (Prop_Text Data in TextColor)
            {
                Data.SaveToStream(writer, args);
            }

            //Image
            writer.Write(Image.Length);
            foreach (Image Data in Image)
            {
                // The cast on null selects the Write overload that takes an Image and a Stream.
                writer.Write(Data, (Stream)null);
            }
        }



    }
}
