/*
 * Rectangle property holding a type code and a size, with a default size of 10 by 10. It is
 * persisted as four Int32 values: a version marker followed by the type, width and height.
 */
using System;

namespace Vallera.DalmeRio.Property
{
    [Serializable]
    public class Prop_Rectangle : IPersistentObject
    {
        public Int32 RectangleType = 0;
        public Int32 Width = 10;
        public Int32 Height = 10;

        public Prop_Rectangle() { }

        #region IPersistentObject 成員

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The version is read so the stream moves past it. The remaining fields are read in
            // the same order SaveToStream writes them.
            Int32 version = reader.ReadInt32();
            RectangleType = reader.ReadInt32();
            Width = reader.ReadInt32();
            Height = reader.ReadInt32();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            writer.Write((Int32)2000);
            writer.Write(RectangleType);
            writer.Write(Width);
            writer.Write(Height);
        }

        #endregion
    }
}
